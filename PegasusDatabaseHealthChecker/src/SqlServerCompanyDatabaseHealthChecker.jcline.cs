/*
 * Validates the jcline table of a SQL Server company database and reports every problem through
 * HealthCheckerFeedback as a table error or warning. It first learns which known columns the table
 * has. It then makes one pass over every row to catch unreadable decimals, very old dates, empty
 * key values and out-of-range numbers. After that it runs a grouped query for duplicate ids and
 * join queries for rows whose foreign keys match no parent row in jccost, jchead, jphead or cname.
 * Each check is gated by DoCheckRule and by the shared cancellation flag, and is wrapped in phase
 * and timing markers.
 */
#region Imports

using System;
using System.ComponentModel.Composition;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Linq;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data.SqlClient;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Produces no return value; all results leave only through HealthCheckerFeedback calls. It
        /// relies on members of the partial class and its CoreHealthChecker base: Database,
        /// DoCheckRule and VariantBlankDate.
        /// </summary>
        private void ValidateTable_jcline()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd at the bottom runs
            // on every path, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table jcline", "jcline", "Job Detail");

            // When the table is absent, every check is skipped and only the phase start and end
            // are logged.
            if (this.Database.DoesTableExist("jcline"))
            {
                // Column names of jcline. Every later step tests membership in this array before
                // touching a column, so a table without a given column skips that check instead of
                // throwing on a bad column name.
                string[] LocalFields = this.Database.GetAllFieldNames("jcline", "");

                // Columns read by name in the row pass only to see whether the provider can
                // convert their stored value at all. Range checking happens separately, in the
                // switch further down.
                List<string> decimalFields = new List<string>();

                // Each column is gated by the same rule. With NumericTypesPresent off, this list
                // stays empty and the conversion test is skipped. The min/max checks in the switch
                // still run, because they test their own rules.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    // id is added here as well, so its value goes through the conversion test
                    // before the empty-value check reads it as an integer.
                    if (LocalFields.Contains("id")) decimalFields.Add("id");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_rate")) decimalFields.Add("jd_rate");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_profqty")) decimalFields.Add("jd_profqty");
                }

                // The quantity columns, like every other entry, are added only if the table has
                // them. A table lacking jd_qtybg simply gets one fewer read per row.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_qty")) decimalFields.Add("jd_qty");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_qtybg")) decimalFields.Add("jd_qtybg");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_qtyrv")) decimalFields.Add("jd_qtyrv");
                }

                // The cost columns go through the same conversion test. Their range problems
                // further down are only warnings, but a failed read here is logged as an error.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_cstunit")) decimalFields.Add("jd_cstunit");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_cstbg")) decimalFields.Add("jd_cstbg");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_cstrv")) decimalFields.Add("jd_cstrv");
                }

                // The value columns follow the same pattern. When all thirteen numeric columns are
                // present, the list holds thirteen names.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_value")) decimalFields.Add("jd_value");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_valbg")) decimalFields.Add("jd_valbg");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    if (LocalFields.Contains("jd_valrv")) decimalFields.Add("jd_valrv");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NumericTypesPresent))
                {
                    // This is the last decimal column. Every entry added here costs one indexed
                    // read per row in the pass below and one step of the batch counter.
                    if (LocalFields.Contains("jd_comitval")) decimalFields.Add("jd_comitval");
                }

                // Each entry pairs a column's position in LocalFields with its name. The position
                // is later used directly as a reader ordinal, so it is only correct if
                // GetAllFieldNames returns columns in the same order that SELECT * returns them.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.DateTypesPresent))
                {
                    // GetArrayIndex supplies the position of the name within LocalFields, and that
                    // position becomes the ordinal for IsDBNull and GetDateTime below.
                    if (LocalFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateTypesPresent))
                {
                    // datemodified is both date-range checked here and empty-value checked in the
                    // switch, so a row can produce two separate log entries for this column.
                    if (LocalFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("datemodified"), "datemodified"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateTypesPresent))
                {
                    // sq_crdate and sq_amdate are only checked for very old dates. They are not
                    // added to checkFields, so an empty value in either is never reported.
                    if (LocalFields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DateTypesPresent))
                {
                    if (LocalFields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                //Check for invalid values
                List<KeyValuePair<int, string>> checkFields = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, this one is filled without any rule gate. Each
                // switch case tests its own rule when it runs. At most sixteen columns can be
                // listed.
                if (LocalFields.Contains("id")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("id"), "id"));
                if (LocalFields.Contains("datecreated")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("datecreated"), "datecreated"));
                if (LocalFields.Contains("datemodified")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("datemodified"), "datemodified"));
                // state is listed for the empty-value check. It is also read separately by name to
                // decide whether a row counts as posted.
                if (LocalFields.Contains("state")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("state"), "state"));
                // From jd_rate onward the entries carry min/max range checks rather than empty
                // checks. Their bounds are fixed in each case of the switch.
                if (LocalFields.Contains("jd_rate")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_rate"), "jd_rate"));
                if (LocalFields.Contains("jd_profqty")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_profqty"), "jd_profqty"));
                if (LocalFields.Contains("jd_qty")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_qty"), "jd_qty"));
                if (LocalFields.Contains("jd_qtybg")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_qtybg"), "jd_qtybg"));
                if (LocalFields.Contains("jd_qtyrv")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_qtyrv"), "jd_qtyrv"));
                if (LocalFields.Contains("jd_cstunit")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_cstunit"), "jd_cstunit"));
                if (LocalFields.Contains("jd_cstbg")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_cstbg"), "jd_cstbg"));
                if (LocalFields.Contains("jd_cstrv")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_cstrv"), "jd_cstrv"));
                if (LocalFields.Contains("jd_value")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_value"), "jd_value"));
                if (LocalFields.Contains("jd_valbg")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_valbg"), "jd_valbg"));
                if (LocalFields.Contains("jd_valrv")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_valrv"), "jd_valrv"));
                if (LocalFields.Contains("jd_comitval")) checkFields.Add(new KeyValuePair<int, string>(LocalFields.GetArrayIndex("jd_comitval"), "jd_comitval"));

                // Because checkFields is filled without rules, this condition holds whenever any
                // listed column exists. The full-table pass is skipped only for a table that has
                // none of them.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || checkFields.Count > 0)
                {
                    // Shown to the user before the full scan starts, since the scan can take long
                    // on large tables.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The timing key opened here is closed after the pass, and the close runs even
                    // when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,Summary,Invalid values");

                    // A single SELECT * reader serves all three kinds of row check. Decimal
                    // columns are read by name, while date and checkFields columns are read by the
                    // ordinals taken from LocalFields.
                    SqlDataReader tableRecords = this.Database.GetDataReader(@"SELECT * FROM [" + "jcline" + "]", "jcline", "");

                    // If no reader is returned, the row checks are skipped silently and only the
                    // timing markers are logged.
                    if (tableRecords != null)
                    {
                        // This counts decimal field reads, not rows. See the batch message below.
                        int batchCount = 0;
                        // Shared by every row and every check in this pass. It starts true,
                        // becomes false at the first problem and is never reset. Most error and
                        // warning calls pass it as their last argument, so only the first logged
                        // problem of the pass receives true.
                        bool isSuccess = true;
                        // Running number of completed batches, shown in the progress message.
                        int batchNumber = 0;
                        string strValue = string.Empty;

                        // The cancellation flag is tested before each row is read, so a cancel
                        // stops the scan between rows. The reader is then closed below as usual.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableRecords.Read())
                        {
                            // Recreated for every row. It holds the decimal columns whose read
                            // threw InvalidOperationException, so the switch does not read them
                            // again for this row.
                            List<string> robustCheckFailedFields = new List<string>();

                            // Each listed column is read separately, so one bad value does not
                            // stop the other columns of the same row from being tested.
                            foreach (string fieldName in decimalFields)
                            {
                                try
                                {
                                    // The name indexer forces the provider to convert the stored
                                    // value, and ToString makes that happen here. The text itself
                                    // is not inspected.
                                    strValue = tableRecords[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // Decimal conversion failures from the provider start with
                                    // this text. They get a message naming an oversized value as
                                    // the likely cause. Any other InvalidOperationException is
                                    // logged with its own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, "Cannot read value from 'jcline." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isSuccess);
                                    else
                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, "Cannot read value from 'jcline." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", isSuccess);

                                    // Marks the column so the switch skips its empty and range
                                    // checks for this row. Otherwise those checks would read the
                                    // same unreadable value again.
                                    robustCheckFailedFields.Add(fieldName);
                                    isSuccess = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // robustCheckFailedFields, so the switch still reads and
                                    // checks it for this row.
                                    HealthCheckerFeedback.LogTableError("jcline", tableRecords, "Cannot read value from 'jcline." + fieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", isSuccess);
                                    isSuccess = false;
                                }

                                // Advanced once per decimal read. With all thirteen columns
                                // present, the counter reaches 100000 during row 7693 (7692 rows ×
                                // 13 = 99996 reads, plus four more), and batch 1 is reported.
                                batchCount += 1;
                                if (batchCount == 100000)
                                {
                                    batchNumber += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    // Resetting the counter makes the progress message repeat
                                    // every 100000 reads rather than only once.
                                    batchCount = 0;
                                }
                            }

                            // Date checks run whatever happened in the decimal reads above. They
                            // do not look at robustCheckFailedFields.
                            foreach (KeyValuePair<int, string> pair in dateFields)
                            {
                                // Null dates are ignored, and only years before 1899 go further. A
                                // date in 1920 passes untouched. The first GetDateTime call only
                                // filters, and the date is read again for the message.
                                if (!tableRecords.IsDBNull(pair.Key) && tableRecords.GetDateTime(pair.Key).Year < 1899)
                                {
                                    DateTime checkDate = tableRecords.GetDateTime(pair.Key);
                                    // Years before 1753 are errors; years 1753 through 1898 are
                                    // warnings. For example, 1700 is logged as an error and 1850
                                    // as a warning. Both pass true as the last argument and leave
                                    // isSuccess unchanged.
                                    if (checkDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // The && stops state from being read when the column does not exist.
                            // The value is compared as text, so only a state whose text is exactly
                            // "2" counts as posted, and a null state reads as "" and does not.
                            bool recordHasBeenPosted = LocalFields.Contains("state") && tableRecords["state"].ToString() == "2";

                            // Checks each listed column for this row in the order the list was
                            // built. The column name picks the rules that apply.
                            foreach (KeyValuePair<int, string> pair in checkFields)
                            {
                                // Skips columns whose decimal read already failed for this row.
                                if (!robustCheckFailedFields.Contains(pair.Value))
                                {
                                    switch (pair.Value)
                                    {
                                        // id counts as empty when it is null or reads as 0.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueEmpty))
                                            {
                                                if ((tableRecords.IsDBNull(pair.Key))
                                                    || tableRecords.GetInt32Safe(pair.Key) == 0)
                                                {
                                                    // For a posted row an empty id is only a warning;
                                                    // otherwise it is an error. A row with state "2" and
                                                    // id 0 therefore gives a warning, and the same row
                                                    // with state "1" gives an error.
                                                    if (recordHasBeenPosted)
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, "Field 'jcline.id' value is empty but should have a value", "id", "Unique ID", isSuccess);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, "Field 'jcline.id' value is empty but should have a value", "id", "Unique ID", isSuccess);

                                                    isSuccess = false; //Set by rule circuit break on table
                                                }
                                            }
                                            break;

                                        // datecreated counts as empty when it is null or equals
                                        // VariantBlankDate.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueEmpty))
                                            {
                                                if ((tableRecords.IsDBNull(pair.Key))
                                                    || tableRecords.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    // Uses the same posted/unposted split as id, with a
                                                    // warning for a posted row and an error for the
                                                    // rest.
                                                    if (recordHasBeenPosted)
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, "Field 'jcline.datecreated' value is empty but should have a value", "id", "Unique ID", isSuccess);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, "Field 'jcline.datecreated' value is empty but should have a value", "id", "Unique ID", isSuccess);

                                                    isSuccess = false; //Set by rule circuit break on table
                                                }
                                            }
                                            break;

                                        // datemodified uses the same empty test and the same
                                        // warning/error split as datecreated.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueEmpty))
                                            {
                                                if ((tableRecords.IsDBNull(pair.Key))
                                                    || tableRecords.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (recordHasBeenPosted)
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, "Field 'jcline.datemodified' value is empty but should have a value", "id", "Unique ID", isSuccess);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, "Field 'jcline.datemodified' value is empty but should have a value", "id", "Unique ID", isSuccess);

                                                    isSuccess = false; //Set by rule circuit break on table
                                                }
                                            }
                                            break;

                                        // state counts as empty when it is null or reads as 0 as a
                                        // 16-bit integer.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueEmpty))
                                            {
                                                if ((tableRecords.IsDBNull(pair.Key))
                                                    || tableRecords.GetInt16Safe(pair.Key) == 0)
                                                {
                                                    if (recordHasBeenPosted)
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, "Field 'jcline.state' value is empty but should have a value", "id", "Unique ID", isSuccess);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, "Field 'jcline.state' value is empty but should have a value", "id", "Unique ID", isSuccess);

                                                    isSuccess = false; //Set by rule circuit break on table
                                                }
                                            }
                                            break;

                                        // jd_rate must lie between -99 and 999. Null and zero
                                        // values are never range-checked. A value of 1000 is
                                        // logged as an error, and so is -150.
                                        case "jd_rate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    // checkedValue serves only the zero test and the
                                                    // message text. The comparison itself goes through
                                                    // FieldValueIsLess on the reader.
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-99);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_rate' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            // The maximum check is gated by its own rule, so
                                            // either bound can be turned off alone. A value that
                                            // fails the minimum cannot also fail a maximum of 999,
                                            // so it is logged once.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_rate' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The quantity columns all use the bounds -999999999 to
                                        // 9999999999, with nine digits for the minimum and ten for
                                        // the maximum. For example, 12000000000 is logged as too
                                        // large and -1000000000 as too small.
                                        case "jd_profqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_profqty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            // The maximum is a ten-digit literal, so it exceeds
                                            // the Int32 range and the decimal is built from a
                                            // long. Values outside the bounds are logged as
                                            // errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(9999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_profqty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same bounds and error level as jd_profqty.
                                        case "jd_qty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_qty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(9999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_qty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same bounds and error level as jd_profqty.
                                        case "jd_qtybg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_qtybg' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(9999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_qtybg' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same bounds and error level as jd_profqty.
                                        case "jd_qtyrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_qtyrv' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(9999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcline", tableRecords, string.Format("Field 'jcline.jd_qtyrv' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The cost columns use -9999999999999 (thirteen nines) to
                                        // 99999999999999 (fourteen nines). Breaches are logged as
                                        // warnings instead of errors but still set isSuccess to
                                        // false.
                                        case "jd_cstunit":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-9999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_cstunit' value '{0}' is less than the expected minimum value '-9999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            // A unit cost of 100000000000000 (fifteen digits)
                                            // exceeds the maximum and gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(99999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_cstunit' value '{0}' is greater than the expected maximum value '99999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same bounds and warning level as jd_cstunit.
                                        case "jd_cstbg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-9999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_cstbg' value '{0}' is less than the expected minimum value '-9999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(99999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_cstbg' value '{0}' is greater than the expected maximum value '99999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same bounds and warning level as jd_cstunit.
                                        case "jd_cstrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-9999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_cstrv' value '{0}' is less than the expected minimum value '-9999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(99999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_cstrv' value '{0}' is greater than the expected maximum value '99999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The value columns use -999999999999 (twelve nines) to
                                        // 9999999999999 (thirteen nines). Breaches are warnings,
                                        // and they still set isSuccess to false.
                                        case "jd_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_value' value '{0}' is less than the expected minimum value '-999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            // For example, 10000000000000 is one above this
                                            // maximum and gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(9999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_value' value '{0}' is greater than the expected maximum value '9999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same bounds and warning level as jd_value.
                                        case "jd_valbg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_valbg' value '{0}' is less than the expected minimum value '-999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(9999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_valbg' value '{0}' is greater than the expected maximum value '9999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same bounds and warning level as jd_value.
                                        case "jd_valrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_valrv' value '{0}' is less than the expected minimum value '-999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(9999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_valrv' value '{0}' is greater than the expected maximum value '9999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // jd_comitval uses -99999999999 (eleven nines) to
                                        // 999999999999 (twelve nines), with warnings like the
                                        // other value columns.
                                        case "jd_comitval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessThanMinValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(-99999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsLess<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_comitval' value '{0}' is less than the expected minimum value '-99999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }

                                            // For example, 1000000000000 exceeds this maximum by
                                            // one and gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreaterThanMaxValue))
                                            {
                                                if (!tableRecords.IsDBNull(pair.Key))
                                                {
                                                    decimal checkedValue = tableRecords.GetDecimalSafe(pair.Key);
                                                    decimal comparisonValue = new decimal(999999999999);
                                                    if (checkedValue != 0 && tableRecords.FieldValueIsGreater<decimal>(pair.Key, comparisonValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcline", tableRecords, string.Format("Field 'jcline.jd_comitval' value '{0}' is greater than the expected maximum value '999999999999' for this field", checkedValue), "id", "Unique ID", isSuccess);
                                                        isSuccess = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Runs after the loop ends, whether all rows were read or the user
                        // cancelled. Only then does the duplicate query open its own reader.
                        tableRecords.Close();
                        tableRecords = null;
                    }

                    // Closes the timing opened before the scan, even when no reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,Summary,Invalid values");
                }

                //Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // The start time is logged even if the process was cancelled, so the matching
                    // end time below always has a start.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,Summary,Duplicates");

                    // Duplicates are searched only on id, so a table without that column skips the
                    // query but still logs both timing markers.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && LocalFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id value held by two or more records, not one row
                        // per record. An id shared by three records gives a single row with count
                        // 3 and a single error.
                        SqlDataReader tableRecords = this.Database.GetDataReader("SELECT [id], count(*) FROM [" + "jcline" + "] GROUP BY [id] HAVING count(*) > 1", "jcline", "");

                        if (tableRecords != null)
                        {
                            int duplicateCount = 0;

                            // This loop does not check the cancellation flag. Once the query has
                            // started, every duplicated id is reported.
                            while (tableRecords.Read())
                            {
                                // The last argument is true for the first duplicate and again
                                // after each wrap of the counter. The duplicated value is taken
                                // from the grouped row via GetExpression.
                                HealthCheckerFeedback.LogTableError("jcline", tableRecords, "Duplicate values '" + tableRecords.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", duplicateCount == 0);
                                duplicateCount += 1;
                                // Wraps at 100000, so the 100001st duplicate is again passed true.
                                if (duplicateCount == 100000) duplicateCount = 0;
                            }
                            tableRecords.Close();
                            tableRecords = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,Summary,Duplicates");
                }

                //Check for Orphans
                if (DoCheckRule(HealthCheckerRuleTypes.CheckParentChildStructure))
                {
                    // Each orphan check tests cancellation on its own. A cancel during one check
                    // stops those that follow it.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The jccost link uses two columns, jd_ccode and jd_rate, and both must
                        // exist in jcline before the parent table is inspected.
                        if (LocalFields.Contains("jd_ccode") &&
                            LocalFields.Contains("jd_rate"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,jccost,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent's column list is fetched so that a parent without the key
                            // columns skips the query. The timing markers are still logged in that
                            // case.
                            string[] ForeignFields = this.Database.GetAllFieldNames("jccost", "jcline");

                            if (ForeignFields.Contains("jo_ccode") &&
                                ForeignFields.Contains("jo_rate"))
                            {
                                // The left join leaves parent columns null when no jccost row
                                // matches both key parts. Rows whose jd_ccode is '' and jd_rate is
                                // 0 are excluded as having no reference. A row with 'ABC' and 0 is
                                // reported if no jccost row has 'ABC' and 0.
                                IDataReader orphanedRecords = this.Database.GetDataReader(@"SELECT child.* FROM [" + "jcline" + "] child LEFT OUTER JOIN [" + "jccost" + "] parent on child.[jd_ccode] = parent.[jo_ccode] and child.[jd_rate] = parent.[jo_rate] where parent.[jo_ccode] is null and (child.[jd_ccode] <> '' or child.[jd_rate] <> (0)) ", "jcline", "");

                                if (orphanedRecords != null)
                                {
                                    int orphanCount = 0;

                                    while (orphanedRecords.Read())
                                    {
                                        // The two key parts are shown joined by '|', each passed
                                        // through ToKeyDisplayText. The last argument is true only
                                        // for the first orphan and after each wrap of the counter.
                                        HealthCheckerFeedback.LogTableError("jcline", orphanedRecords, "Referential integrity issue. No matching record can be found in 'jccost' for foreign key '" + orphanedRecords["jd_ccode"].ToKeyDisplayText() + "|" + orphanedRecords["jd_rate"].ToKeyDisplayText() + "'", "id", "Unique ID", orphanCount == 0);
                                        orphanCount += 1;
                                        // Wraps like the duplicate counter, so every 100000th
                                        // orphan is again passed true.
                                        if (orphanCount == 100000) orphanCount = 0;
                                    }

                                    // Closed before the next orphan check opens its own reader.
                                    orphanedRecords.Close();
                                    orphanedRecords = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,jccost,Orphans");
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The jchead link is the pair jd_cstdoc and jd_phase, matched against
                        // jh_cstdoc and jh_phase.
                        if (LocalFields.Contains("jd_cstdoc") &&
                            LocalFields.Contains("jd_phase"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,jchead,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] ForeignFields = this.Database.GetAllFieldNames("jchead", "jcline");

                            if (ForeignFields.Contains("jh_cstdoc") &&
                                ForeignFields.Contains("jh_phase"))
                            {
                                // Rows where both jd_cstdoc and jd_phase are '' are not reported.
                                // A row with a document but a blank phase is still reported if
                                // jchead has no row with that document and a blank phase.
                                IDataReader orphanedRecords = this.Database.GetDataReader(@"SELECT child.* FROM [" + "jcline" + "] child LEFT OUTER JOIN [" + "jchead" + "] parent on child.[jd_cstdoc] = parent.[jh_cstdoc] and child.[jd_phase] = parent.[jh_phase] where parent.[jh_cstdoc] is null and (child.[jd_cstdoc] <> '' or child.[jd_phase] <> '') ", "jcline", "");

                                if (orphanedRecords != null)
                                {
                                    int orphanCount = 0;

                                    while (orphanedRecords.Read())
                                    {
                                        // Each orphan is reported with both key parts joined by
                                        // '|', using the same counter scheme as the jccost check.
                                        HealthCheckerFeedback.LogTableError("jcline", orphanedRecords, "Referential integrity issue. No matching record can be found in 'jchead' for foreign key '" + orphanedRecords["jd_cstdoc"].ToKeyDisplayText() + "|" + orphanedRecords["jd_phase"].ToKeyDisplayText() + "'", "id", "Unique ID", orphanCount == 0);
                                        orphanCount += 1;
                                        if (orphanCount == 100000) orphanCount = 0;
                                    }

                                    orphanedRecords.Close();
                                    orphanedRecords = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,jchead,Orphans");
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The jphead link is a single column, jd_profile against jf_profile.
                        if (LocalFields.Contains("jd_profile"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,jphead,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] ForeignFields = this.Database.GetAllFieldNames("jphead", "jcline");

                            if (ForeignFields.Contains("jf_profile"))
                            {
                                // Only rows with a non-blank jd_profile can be reported. A blank
                                // profile is treated as no reference.
                                IDataReader orphanedRecords = this.Database.GetDataReader(@"SELECT child.* FROM [" + "jcline" + "] child LEFT OUTER JOIN [" + "jphead" + "] parent on child.[jd_profile] = parent.[jf_profile] where parent.[jf_profile] is null and (child.[jd_profile] <> '') ", "jcline", "");

                                if (orphanedRecords != null)
                                {
                                    int orphanCount = 0;

                                    while (orphanedRecords.Read())
                                    {
                                        // Reports the profile that matched no jphead row, with the
                                        // last argument true only at the start of each 100000-row
                                        // block.
                                        HealthCheckerFeedback.LogTableError("jcline", orphanedRecords, "Referential integrity issue. No matching record can be found in 'jphead' for foreign key '" + orphanedRecords["jd_profile"].ToKeyDisplayText() + "'", "id", "Unique ID", orphanCount == 0);
                                        orphanCount += 1;
                                        if (orphanCount == 100000) orphanCount = 0;
                                    }

                                    orphanedRecords.Close();
                                    orphanedRecords = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,jphead,Orphans");
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The cname link is a single column, jd_stref against cn_ref.
                        if (LocalFields.Contains("jd_stref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jcline,cname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] ForeignFields = this.Database.GetAllFieldNames("cname", "jcline");

                            if (ForeignFields.Contains("cn_ref"))
                            {
                                // A blank jd_stref is treated as no reference. Any other value
                                // without an equal cn_ref in cname is reported.
                                IDataReader orphanedRecords = this.Database.GetDataReader(@"SELECT child.* FROM [" + "jcline" + "] child LEFT OUTER JOIN [" + "cname" + "] parent on child.[jd_stref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[jd_stref] <> '') ", "jcline", "");

                                if (orphanedRecords != null)
                                {
                                    int orphanCount = 0;

                                    while (orphanedRecords.Read())
                                    {
                                        // Reports the jd_stref value that matched no cname row,
                                        // with the same counter scheme as the checks above.
                                        HealthCheckerFeedback.LogTableError("jcline", orphanedRecords, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + orphanedRecords["jd_stref"].ToKeyDisplayText() + "'", "id", "Unique ID", orphanCount == 0);
                                        orphanCount += 1;
                                        if (orphanCount == 100000) orphanCount = 0;
                                    }

                                    orphanedRecords.Close();
                                    orphanedRecords = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,cname,Orphans");
                        }
                    }

                    // Logged whenever the orphan rule is on, whether or not any of the four checks
                    // ran or were cut short by cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcline,Orphans");
                }
            }
            // Closes the phase opened at the start, for both existing and absent tables.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
