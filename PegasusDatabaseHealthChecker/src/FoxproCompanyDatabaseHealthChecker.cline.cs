/*
 * Validates the cline table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback as errors or warnings. It first builds column lists from the table's field
 * names. It then reads every record once, looking for unreadable decimals, very old dates, empty
 * required fields, out-of-range numbers and unknown codes. Next it runs a grouped query for
 * repeated id values, and left-join queries for foreign keys with no parent row in chead or cname.
 * Each check is gated by DoCheckRule, the cancel flag on HealthCheckerFeedback.Result and
 * IsPreMigrationHealthCheck, and the whole run is bracketed by LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the checks for cline in a fixed order: the per-record pass, then duplicates, then
        /// orphans. Each stage opens its own reader and closes it before the next stage starts.
        /// Each later stage tests the cancel flag before it begins, so a cancelled run stops
        /// issuing new queries but still reaches LogPhaseEnd.
        /// </summary>
        private void ValidateTable_cline()
        {
            // Opens the cline phase. The matching LogPhaseEnd at the bottom of the method runs on
            // every path, including when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table cline", "cline", "W/Order Lines");

            // When the table is absent nothing else runs, so the phase is logged with no findings
            // at all.
            if (Database.DoesTableExist("cline"))
            {
                // Every later list and query is gated on this field list. A column the table lacks
                // is simply skipped, so it never causes a read failure.
                var fields = Database.GetAllFieldNames("cline");
                // Holds column names for the unreadable-decimal check. They are read later through
                // the reader's name indexer, so no ordinal is kept. The list stays empty when the
                // InvalidDecimals rule is off, which also leaves nothing for the required-field
                // pass to skip.
                var decimalFieldList = new List<string>();
                // Each line repeats both the rule test and the column test. Adding a decimal
                // column to this check means adding another line of the same form.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("id")) decimalFieldList.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_cvrecno")) decimalFieldList.Add("cy_cvrecno");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_lineno")) decimalFieldList.Add("cy_lineno");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_reqqty")) decimalFieldList.Add("cy_reqqty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_cmplqty")) decimalFieldList.Add("cy_cmplqty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_price")) decimalFieldList.Add("cy_price");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_value")) decimalFieldList.Add("cy_value");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_tomake")) decimalFieldList.Add("cy_tomake");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_fromst")) decimalFieldList.Add("cy_fromst");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_alloqty")) decimalFieldList.Add("cy_alloqty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_wipqty")) decimalFieldList.Add("cy_wipqty");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_coquant")) decimalFieldList.Add("cy_coquant");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_toproce")) decimalFieldList.Add("cy_toproce");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_assmmin")) decimalFieldList.Add("cy_assmmin");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDecimals) && fields.Contains("cy_wipval")) decimalFieldList.Add("cy_wipval");

                // Each date entry pairs a reader ordinal with the column name. The ordinal is the
                // field's index plus one because the query below puts RecNo() as the first column
                // ahead of *, which shifts every table column one place right. For example, a
                // column at index 0 in the field list is read at ordinal 1. This relies on the
                // field list keeping the same order as the columns that SELECT * returns.
                var dateFieldList = new List<KeyValuePair<int, string>>();
                // datecreated and datemodified appear here and again in the required list, so each
                // of them is read both by the date loop and by the required-field switch.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("datecreated")) dateFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("datemodified")) dateFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("cy_reqdate")) dateFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_reqdate") + 1, "cy_reqdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("cy_issdate")) dateFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_issdate") + 1, "cy_issdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("sq_crdate")) dateFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("sq_amdate")) dateFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Required fields always picked up by every rule.. they will give us a way of locating the record that had the possible issue
                var requiredFieldsList = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without any rule test: every
                // listed column that exists is added. The switch inside the record loop then
                // decides, column by column, which rule applies (RequiredFields, MinimumValue,
                // MaximumValue or InvalidCodes). Ordinals use the same plus-one offset as the date
                // list.
                if (fields.Contains("id")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("cy_cvrecno")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_cvrecno") + 1, "cy_cvrecno"));
                if (fields.Contains("cy_lineno")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_lineno") + 1, "cy_lineno"));
                if (fields.Contains("cy_reqqty")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_reqqty") + 1, "cy_reqqty"));
                if (fields.Contains("cy_cmplqty")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_cmplqty") + 1, "cy_cmplqty"));
                if (fields.Contains("cy_price")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_price") + 1, "cy_price"));
                if (fields.Contains("cy_value")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_value") + 1, "cy_value"));
                // cy_subassm is a text code column, so it appears in this list only and never in
                // the decimal list. It is checked against a fixed set of codes rather than a
                // numeric range.
                if (fields.Contains("cy_subassm")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_subassm") + 1, "cy_subassm"));
                if (fields.Contains("cy_tomake")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_tomake") + 1, "cy_tomake"));
                if (fields.Contains("cy_fromst")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_fromst") + 1, "cy_fromst"));
                if (fields.Contains("cy_alloqty")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_alloqty") + 1, "cy_alloqty"));
                if (fields.Contains("cy_wipqty")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_wipqty") + 1, "cy_wipqty"));
                if (fields.Contains("cy_coquant")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_coquant") + 1, "cy_coquant"));
                if (fields.Contains("cy_toproce")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_toproce") + 1, "cy_toproce"));
                if (fields.Contains("cy_assmmin")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_assmmin") + 1, "cy_assmmin"));
                if (fields.Contains("cy_wipval")) requiredFieldsList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cy_wipval") + 1, "cy_wipval"));

                // The required list ignores rule settings, so this test passes for any cline table
                // that holds at least one listed column. As a result, the full read of every
                // record runs even when all of the per-record rules are switched off.
                if (decimalFieldList.Count > 0 || dateFieldList.Count > 0 || requiredFieldsList.Count > 0)
                {

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Starts the timer for the per-record pass. Its key must match the LogEndTime
                    // call made after the reader is closed.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cline,Summary,Invalid values");

                    // Reads every record in one pass. RecNo() is selected first as recno, and that
                    // extra leading column is the reason all stored ordinals are offset by one.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cline", "cline");

                    // GetDataReader can return null. The loop is then skipped, but the end time
                    // below is still logged.
                    if (dataReader != null)
                    {
                        // recordCount counts up to 100000 and then restarts, and currentRecord is
                        // the batch number shown in progress messages. isFirst stays true only
                        // until the first finding of the pass. It is passed as the last argument
                        // of the log calls and is shared by the decimal, required-field and range
                        // reports across all rows.
                        int recordCount = 0;
                        bool isFirst = true;
                        int currentRecord = 0;
                        // Only receives the text read in the decimal loop. The read itself is the
                        // check, since an unreadable value throws at that point.
                        var currentValue = string.Empty;
                        // The cancel flag is tested before each row, so cancelling stops the pass
                        // at the next record, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Created fresh for each row. It holds the names of decimal columns
                            // whose read threw InvalidOperationException, so that the switch below
                            // does not read them again for this row.
                            var invalidDecimalFields = new List<string>();
                            foreach (var decimalField in decimalFieldList)
                            {
                                try
                                {
                                    // Reading through the name indexer makes the provider convert
                                    // the stored value. A value it cannot turn into a Decimal
                                    // throws here rather than later in the range checks.
                                    currentValue = dataReader[decimalField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's message text is matched by prefix to tell an
                                    // overflowing value apart from any other read failure. Both
                                    // cases are errors; only the wording differs. If the
                                    // provider's wording does not match the prefix, the value
                                    // falls through to the general message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cline", dataReader, "Cannot read value from 'cline." + decimalField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("cline", dataReader, "Cannot read value from 'cline." + decimalField + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);
                                    // Recording the column here is what lets the required-field
                                    // switch skip it for this row.
                                    invalidDecimalFields.Add(decimalField);
                                    isFirst = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is reported with its message, but the
                                    // column is not added to invalidDecimalFields, so the range
                                    // checks below still read it.
                                    HealthCheckerFeedback.LogTableError("cline", dataReader, "Cannot read value from 'cline." + decimalField + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);
                                    isFirst = false;
                                }

                                // The counter advances once per decimal column read, not once per
                                // row. With all 15 decimal columns present, it reaches 100000
                                // during row 6667. The batch number then goes up by one, a
                                // progress message is logged and the counter restarts at zero.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    currentRecord++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", currentRecord));
                                    recordCount = 0;
                                }
                            }

                            // Dates are read by ordinal, and null dates are skipped entirely. A
                            // missing date is therefore only caught by the required-field switch,
                            // and only for datecreated and datemodified.
                            foreach (var dateField in dateFieldList)
                            {
                                if (!dataReader.IsDBNull(dateField.Key))
                                {
                                    // Only dates before 1899 are examined. For example, 15/06/1700
                                    // is before 1753 and is logged as an error. 15/06/1850 falls
                                    // between 1753 and 1898 and is logged as a warning. Any date
                                    // in 1899 or later produces nothing.
                                    if (dataReader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        var value = dataReader.GetDateTime(dateField.Key);
                                        // These date reports always pass true as the last argument
                                        // and do not clear isFirst, unlike the other per-record
                                        // reports.
                                        if (value.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("cline", dataReader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("cline", dataReader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Computed once per row. When the state column reads as the text "2",
                            // that row's empty-value findings are downgraded to warnings; the
                            // range and code checks do not look at this flag. When the table has
                            // no state column, the flag is false and state is never read here.
                            bool isState2 = fields.Contains("state") && dataReader["state"].ToString() == "2";

                            // Walks the required list in the order it was built, so the findings
                            // for one row come out in that column order.
                            foreach (var requiredField in requiredFieldsList)
                            {
                                // Skips any column whose decimal read already failed on this row.
                                // One bad value is then reported once, instead of again by the
                                // range checks.
                                if (!invalidDecimalFields.Contains(requiredField.Value))
                                {
                                    // Each case reads its column by the stored ordinal and tests
                                    // its own rule switch. A column name with no case here is
                                    // ignored.
                                    switch (requiredField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // flagged, while a zero id is flagged only when this
                                                // is not a pre-migration check. Example: an id of 0
                                                // passes in a pre-migration run, but the same row is
                                                // reported in a normal run.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetDecimalSafe(requiredField.Key) == 0 && !(IsPreMigrationHealthCheck))
                                                {
                                                    // A state-2 row gets a warning and any other row
                                                    // gets an error; either way isFirst is cleared
                                                    // afterwards.
                                                    if (isState2)
                                                        HealthCheckerFeedback.LogTableWarning("cline", dataReader, "Field 'cline.id' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, "Field 'cline.id' value is empty but should have a value", "id", "Id", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just like a null.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isState2)
                                                        HealthCheckerFeedback.LogTableWarning("cline", dataReader, "Field 'cline.datecreated' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, "Field 'cline.datecreated' value is empty but should have a value", "id", "Id", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                // datemodified uses the same empty-date test as
                                                // datecreated. A row with both dates empty gets two
                                                // separate reports.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isState2)
                                                        HealthCheckerFeedback.LogTableWarning("cline", dataReader, "Field 'cline.datemodified' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, "Field 'cline.datemodified' value is empty but should have a value", "id", "Id", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredFields))
                                            {
                                                // A state of 0 read through GetInt16Safe is treated
                                                // the same as a null.
                                                if (dataReader.IsDBNull(requiredField.Key) || dataReader.GetInt16Safe(requiredField.Key) == 0)
                                                {
                                                    if (isState2)
                                                        HealthCheckerFeedback.LogTableWarning("cline", dataReader, "Field 'cline.state' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, "Field 'cline.state' value is empty but should have a value", "id", "Id", isFirst);
                                                    isFirst = false;
                                                }
                                            }
                                            break;

                                        case "cy_cvrecno":
                                            // cy_cvrecno is accepted from -999999999 to
                                            // 9999999999. The minimum and maximum tests are
                                            // switched on separately, and each one skips nulls.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -999999999M;
                                                    // A zero value short-circuits before the comparison,
                                                    // and zero lies inside every range in this switch.
                                                    // The comparison itself goes through
                                                    // FieldValueIsLess on the reader with the ordinal;
                                                    // fieldValue is used only in the message text.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_cvrecno' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            // Same shape as the minimum test: the value is read
                                            // again, zero is skipped and FieldValueIsGreater
                                            // decides. Example: 10000000000 is above 9999999999
                                            // and is logged as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 9999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_cvrecno' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_lineno":
                                            // cy_lineno has a narrower range, -999999 to 9999999.
                                            // For example, a line number of 12000000 is reported
                                            // as above the maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_lineno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 9999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_lineno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_reqqty":
                                            // cy_reqqty, like most quantity columns below, allows
                                            // -99999999999 (eleven nines) up to 999999999999
                                            // (twelve nines), so the negative bound has one fewer
                                            // nine than the positive one. The numbers in the
                                            // message text have to be kept in step with minValue
                                            // and maxValue by hand.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_reqqty' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_reqqty' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_cmplqty":
                                            // cy_cmplqty uses the same bounds and error severity
                                            // as cy_reqqty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_cmplqty' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_cmplqty' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_price":
                                            // cy_price shares the quantity bounds. For example, a
                                            // price of -100000000000 is below -99999999999 and is
                                            // logged as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_price' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_price' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_value":
                                            // cy_value has the widest range, from
                                            // -99999999999999999 to 999999999999999999. Its
                                            // findings are logged as warnings about an expected
                                            // range, rather than errors about an allowed one.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cline", dataReader, String.Format("Field 'cline.cy_value' value '{0}' is less than the expected minimum value '-99999999999999999' for this field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cline", dataReader, String.Format("Field 'cline.cy_value' value '{0}' is greater than the expected maximum value '999999999999999999' for this field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_subassm":
                                            // A non-null value returned by GetStringSafe must
                                            // equal "+", "-" or the empty string. Anything else,
                                            // such as "x", is logged as a warning, with the value
                                            // shown through ToKeyDisplayText. Nulls are not
                                            // checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodes))
                                            { // specific list of valid values allowed
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    string currentFieldValue = dataReader.GetStringSafe(requiredField.Key);
                                                    if (currentFieldValue != "+" && currentFieldValue != "-" && currentFieldValue != "")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cline", dataReader, "Unrecognized code '" + currentFieldValue.ToKeyDisplayText() + "' in field 'cline." + requiredField.Value + "'. Recognized codes are '-, +, [Empty]'", "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_tomake":
                                            // cy_tomake, cy_fromst, cy_alloqty, cy_wipqty,
                                            // cy_coquant, cy_toproce and cy_assmmin all repeat the
                                            // cy_reqqty bounds and report errors. Changing one of
                                            // these bounds means editing both the literal and the
                                            // message text.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_tomake' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_tomake' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_fromst":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_fromst' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            // Example for cy_fromst: 999999999999 is inside the
                                            // range, while 1000000000000 is reported as above the
                                            // maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_fromst' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_alloqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_alloqty' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_alloqty' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_wipqty":
                                            // cy_wipqty keeps error severity, while the related
                                            // cy_wipval further down reports warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_wipqty' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_wipqty' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_coquant":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_coquant' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_coquant' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_toproce":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_toproce' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_toproce' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_assmmin":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_assmmin' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cline", dataReader, String.Format("Field 'cline.cy_assmmin' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                        case "cy_wipval":
                                            // cy_wipval uses the quantity bounds but, like
                                            // cy_value, reports warnings instead of errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal minValue = -99999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess<decimal>(requiredField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cline", dataReader, String.Format("Field 'cline.cy_wipval' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(requiredField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(requiredField.Key);
                                                    decimal maxValue = 999999999999M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater<decimal>(requiredField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cline", dataReader, String.Format("Field 'cline.cy_wipval' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }

                                            }
                                            break;

                                    }
                                }
                            }
                        }
                        // Closing here releases the per-record reader before the duplicate and
                        // orphan queries open their own readers.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Logged whether or not a reader was obtained, matching the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cline,Summary,Invalid values");
                }


                // The duplicate timer starts and ends even when the conditions below skip the
                // query itself.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cline,Summary,Duplicates");

                    // Skipped in a pre-migration check and when the table has no id column. The
                    // cancel flag is tested only here, so once the query starts, every duplicate
                    // row is reported.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once. Three
                        // records sharing an id therefore give one report, not three.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM cline GROUP BY id HAVING count(*) > 1", "cline");

                        if (dataReader != null)
                        {
                            int recordCount = 0;
                            while (dataReader.Read())
                            {
                                // recordCount == 0 makes the last argument true for the first
                                // duplicate and again each time the counter wraps. With 200001
                                // duplicates, it is true for rows 1, 100001 and 200001.
                                HealthCheckerFeedback.LogTableError("cline", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (recordCount == 0));
                                recordCount++;
                                if (recordCount == 100000) recordCount = 0;
                            }
                            // Closed before the orphan queries open their own readers.
                            dataReader.Close();
                            dataReader = null;
                        }

                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cline,Summary,Duplicates");
                }

                // Three orphan checks follow, each tying one child column to one parent key:
                // cy_cxref to chead.cx_ref, cy_assembl to cname.cn_ref and cy_cnref to
                // cname.cn_ref. Each runs only when its child column exists and the cancel flag is
                // clear.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("cy_cxref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cline,chead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Reads the parent table's columns. If the key column is missing, the
                        // query is skipped but the timer still ends.
                        var parentFields = Database.GetAllFieldNames("chead", "cline");
                        if (parentFields.Contains("cx_ref"))
                        {
                            // The left join keeps child rows whose parent lookup finds nothing,
                            // which shows up as a null parent key. The == operator asks FoxPro for
                            // an exact string match. Rows with an empty child key are excluded, so
                            // a blank reference is never treated as an orphan.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cline child LEFT OUTER JOIN chead parent on child.cy_cxref == parent.cx_ref where IsNull(parent.cx_ref) and (child.cy_cxref != \"\") ", "cline");

                            if (dataReader != null)
                            {
                                int recordCount = 0;
                                while (dataReader.Read())
                                {
                                    // Each orphan row produces one error naming the missing key.
                                    // The last argument follows the same wrap-at-100000 pattern as
                                    // the duplicate check.
                                    HealthCheckerFeedback.LogTableError("cline", dataReader, "Referential integrity issue. No matching record can be found in 'chead' for foreign key '" + dataReader["cy_cxref"].ToKeyDisplayText() + "'", "id", "Id", (recordCount == 0));
                                    recordCount++;
                                    // Here the counter only feeds the last argument; unlike the
                                    // per-record pass, it produces no progress messages.
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cline,chead,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("cy_assembl"))
                    {
                        // cy_assembl is checked against cname.cn_ref with the same query shape. It
                        // shares its LogStartTime and LogEndTime key with the cy_cnref check
                        // below.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cline,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var parentFields = Database.GetAllFieldNames("cname", "cline");
                        if (parentFields.Contains("cn_ref"))
                        {
                            // Same join shape as the chead check: cy_assembl is matched against
                            // cname.cn_ref, and blank references are skipped.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cline child LEFT OUTER JOIN cname parent on child.cy_assembl == parent.cn_ref where IsNull(parent.cn_ref) and (child.cy_assembl != \"\") ", "cline");

                            if (dataReader != null)
                            {
                                int recordCount = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cline", dataReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + dataReader["cy_assembl"].ToKeyDisplayText() + "'", "id", "Id", (recordCount == 0));
                                    recordCount++;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cline,cname,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("cy_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cline,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var parentFields = Database.GetAllFieldNames("cname", "cline");
                        if (parentFields.Contains("cn_ref"))
                        {
                            // Matches cy_cnref against the same cname.cn_ref key as cy_assembl.
                            // The two checks run as separate queries, so a row with both
                            // references missing gets two reports.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cline child LEFT OUTER JOIN cname parent on child.cy_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.cy_cnref != \"\") ", "cline");

                            if (dataReader != null)
                            {
                                int recordCount = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cline", dataReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + dataReader["cy_cnref"].ToKeyDisplayText() + "'", "id", "Id", (recordCount == 0));
                                    recordCount++;
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cline,cname,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cline,Orphans");
                }

            }

            // Closes the phase opened at the top. It runs whether or not the table exists and
            // whether or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }


    }
}
