/*
 * Validates the cbatch table of a SQL Server company database and reports each problem found
 * through HealthCheckerFeedback as a table error or warning. Once the table is known to exist and
 * its column names are read, one forward pass over the rows looks for values the provider cannot
 * convert, dates before 1899, empty required fields and numbers outside fixed ranges. Grouped
 * queries then look for duplicate keys, and left outer join queries look for rows whose cgline or
 * cname parent is missing. Each group of checks is gated by DoCheckRule and by whether the columns
 * it needs exist, and the row pass stops early when the feedback result reports cancellation.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// LogPhaseStart and LogPhaseEnd are reached on both branches of the table-exists test, so
        /// the phase is closed even for a missing table.
        /// </summary>
        private void ValidateTable_cbatch()
        {
            HealthCheckerFeedback.LogPhaseStart("Table cbatch", "cbatch", "Batch Numbers");

            // When the table is missing, nothing is logged for it beyond the phase start and end.
            if (Database.DoesTableExist("cbatch"))
            {
                // Every lookup below uses Enumerable.Contains on this array, which compares
                // strings exactly and case-sensitively, so a column spelled in a different case
                // counts as absent and its checks are silently skipped.
                string[] allFieldNames = Database.GetAllFieldNames("cbatch", "");

                // Fields read once per row only to see whether the provider can convert them. A
                // read failure here is the only way a field gets excluded from the later null and
                // range checks. Fields are listed only when the FieldLengthCheck rule is on.
                List<string> checkForInvalidValuesAdjustedFieldExists = new List<string>();
                // id is listed here too, so an id the provider cannot read is left out of the id
                // empty check for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLengthCheck) && allFieldNames.Contains("id")) checkForInvalidValuesAdjustedFieldExists.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLengthCheck) && allFieldNames.Contains("cb_qty")) checkForInvalidValuesAdjustedFieldExists.Add("cb_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLengthCheck) && allFieldNames.Contains("cb_moved")) checkForInvalidValuesAdjustedFieldExists.Add("cb_moved");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLengthCheck) && allFieldNames.Contains("cb_qtyret")) checkForInvalidValuesAdjustedFieldExists.Add("cb_qtyret");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLengthCheck) && allFieldNames.Contains("cb_cgline")) checkForInvalidValuesAdjustedFieldExists.Add("cb_cgline");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLengthCheck) && allFieldNames.Contains("cb_crline")) checkForInvalidValuesAdjustedFieldExists.Add("cb_crline");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLengthCheck) && allFieldNames.Contains("cb_cost")) checkForInvalidValuesAdjustedFieldExists.Add("cb_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLengthCheck) && allFieldNames.Contains("cb_lc")) checkForInvalidValuesAdjustedFieldExists.Add("cb_lc");

                // Each entry pairs the column's position in allFieldNames with its name. That
                // position is later passed to the reader as a column ordinal, so these checks rely
                // on GetAllFieldNames listing columns in the same order as SELECT * returns them.
                List<KeyValuePair<int, string>> checkForInvalidValuesDateTimeFieldExists = new List<KeyValuePair<int, string>>();
                // datecreated and datemodified also appear in the null-check list, so a value can
                // be reported both as very old and, separately, as empty.
                if (DoCheckRule(HealthCheckerRuleTypes.TemporalCheck) && allFieldNames.Contains("datecreated")) checkForInvalidValuesDateTimeFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.TemporalCheck) && allFieldNames.Contains("datemodified")) checkForInvalidValuesDateTimeFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.TemporalCheck) && allFieldNames.Contains("cb_useby")) checkForInvalidValuesDateTimeFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cb_useby"), "cb_useby"));
                if (DoCheckRule(HealthCheckerRuleTypes.TemporalCheck) && allFieldNames.Contains("cb_sellby")) checkForInvalidValuesDateTimeFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cb_sellby"), "cb_sellby"));

                // Unlike the two lists above, this one is filled without consulting any rule, so
                // the row scan below runs whenever at least one of these columns exists. The
                // NullCheck, FieldMinimumLengthCheck and FieldMaximumLengthCheck rules are tested
                // inside the switch instead, which has a case for each name added here.
                List<KeyValuePair<int, string>> nullCheckFieldExists = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state appears only in this list, so it is never read in the conversion loop and
                // can never be skipped as unreadable.
                if (allFieldNames.Contains("state")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("cb_qty")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cb_qty"), "cb_qty"));
                if (allFieldNames.Contains("cb_moved")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cb_moved"), "cb_moved"));
                if (allFieldNames.Contains("cb_qtyret")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cb_qtyret"), "cb_qtyret"));
                if (allFieldNames.Contains("cb_cgline")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cb_cgline"), "cb_cgline"));
                if (allFieldNames.Contains("cb_crline")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cb_crline"), "cb_crline"));
                if (allFieldNames.Contains("cb_cost")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cb_cost"), "cb_cost"));
                if (allFieldNames.Contains("cb_lc")) nullCheckFieldExists.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("cb_lc"), "cb_lc"));

                // The full-table pass is skipped only when none of the listed columns exist.
                if (checkForInvalidValuesAdjustedFieldExists.Count > 0 || checkForInvalidValuesDateTimeFieldExists.Count > 0 || nullCheckFieldExists.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Uses the same key text as the LogEndTime call that closes this stage.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cbatch,Summary,Invalid values");

                    // Reads the whole table through one forward-only reader. If GetDataReader
                    // returns null, the scan is skipped and only the end time is logged.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [cbatch]", "cbatch", "");

                    if (dataReader != null)
                    {
                        // Counts field reads rather than rows, and drives only the progress
                        // messages.
                        int fetchCount = 0;
                        // Starts true and is set false after the first problem reported from the
                        // row checks. Only the first such LogTableError or LogTableWarning call in
                        // the whole scan receives true. The date checks pass a literal true every
                        // time instead.
                        bool errorFoundInRecordChecks = true;
                        // Number of completed 100,000-read blocks, shown in the progress message.
                        int batchCount = 0;
                        string lastFieldValueRead = string.Empty;

                        // The cancellation flag is tested before each Read, so a cancel stops the
                        // scan between rows, never part way through one, and the reader is still
                        // closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read()) // Linq takes too long so we do it old skool
                        {
                            // Per-row list of fields whose read threw InvalidOperationException.
                            // The null and range checks skip these fields for this row only.
                            List<string> whereReaderFieldValueIsInvalid = new List<string>();
                            // Set after the date checks from the row's state column. When it is
                            // true, empty id, datecreated, datemodified or state values are
                            // reported as warnings rather than errors.
                            bool whereIdStateIs2 = false;

                            foreach (string fieldName in checkForInvalidValuesAdjustedFieldExists)
                            {
                                // ToString forces the provider to convert the stored value, so a
                                // value it cannot turn into a .NET value surfaces here as an
                                // exception instead of inside the range checks.
                                try
                                {
                                    // This can throw errors if the column being read is an invalid size, e.g. adjusting a decimal(9) by -99999999 when the value being read is greater than 999999999                                        
                                    lastFieldValueRead = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // The match is on the start of the exception text, so the
                                    // too-large wording is used only when the provider's message
                                    // begins with this phrase. Any other InvalidOperationException
                                    // is reported with its own message appended.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // The row is identified to the feedback by cb_cnref and
                                        // cb_cubref, labelled Stock Reference and Batch No. Every
                                        // row-scan report uses this key except the date checks.
                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Cannot read value from 'cbatch." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Cannot read value from 'cbatch." + fieldName + "'. Reason: " + ioex.Message + ".", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                    }
                                    // Marks the field so the null and range checks skip it on this
                                    // row, because reading it again would throw the same way.
                                    whereReaderFieldValueIsInvalid.Add(fieldName);
                                    errorFoundInRecordChecks = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other failure is reported, but the field is not added to
                                    // the skip list, so its null and range checks still run and
                                    // read it again.
                                    HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Cannot read value from 'cbatch." + fieldName + "'. Reason: " + ex.Message + ".", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                    errorFoundInRecordChecks = false;
                                }

                                // Because the count is per field read, the progress step depends
                                // on how many fields are listed. With all eight listed, a batch
                                // message appears every 12,500 rows. With none listed, fetchCount
                                // never moves and no batch message is shown.
                                fetchCount++;
                                // Reaching 100,000 bumps the batch number, reports it and restarts
                                // the count at zero.
                                if (fetchCount == 100000) { batchCount++; HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount)); fetchCount = 0; }
                            }

                            // Temporal check for each listed date column, reached by ordinal
                            // rather than by name.
                            foreach (KeyValuePair<int, string> idx_Key in checkForInvalidValuesDateTimeFieldExists)
                            {
                                // IsDBNull is tested first because SqlDataReader.GetDateTime
                                // throws on a null column; null dates are left to the null checks
                                // below. For example, 01/01/1800 passes this test and falls into
                                // the warning branch, while 01/01/1700 gets an error.
                                if (!dataReader.IsDBNull(idx_Key.Key) && dataReader.GetDateTime(idx_Key.Key).Year < 1899) // Opera 3 works with dates since 1899, so anything SQL Server says is too old is a concern.
                                {
                                    DateTime var = dataReader.GetDateTime(idx_Key.Key); // Reading DateTime once speeds things up a bit

                                    if (var.Year < 1753) // SQL Server cannot store dates prior to 1753
                                    {
                                        // Date problems identify the row by id rather than by
                                        // stock reference and batch number.
                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Invalid date '" + var.ToString("dd/MM/yyyy") + "' in field '" + idx_Key.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // Dates from 1753 up to the end of 1898 are reported only
                                        // as warnings.
                                        HealthCheckerFeedback.LogTableWarning("cbatch", dataReader, "Suspect date '" + var.ToString("dd/MM/yyyy") + "' in field '" + idx_Key.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Compared as text, so a stored 2 matches, while a null state becomes
                            // an empty string and does not. Without a state column the flag stays
                            // false.
                            whereIdStateIs2 = allFieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> idx_Key in nullCheckFieldExists)
                            {
                                if (!whereReaderFieldValueIsInvalid.Contains(idx_Key.Value)) // If the value failed to be fetched, this additional check will also fail, so there is no point checking for it
                                {
                                    // Each case applies its own rules. id, datecreated,
                                    // datemodified and state use NullCheck. The numeric columns
                                    // use the minimum and maximum length rules, tested separately
                                    // so that either bound can be enabled alone.
                                    switch (idx_Key.Value)
                                    {
                                        case "id":
                                            // An id counts as empty when it is null, or when it is
                                            // 0 outside a pre-migration health check. In a
                                            // pre-migration check only a null id is reported. The
                                            // || stops at IsDBNull, so GetInt32Safe is reached
                                            // only for a non-null value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && (dataReader.IsDBNull(idx_Key.Key) || (dataReader.GetInt32Safe(idx_Key.Key) == 0 && !IsPreMigrationHealthCheck)))
                                            {
                                                // The same message is logged as a warning when state
                                                // is 2 and as an error otherwise. Either way, the
                                                // first-problem flag is then cleared.
                                                if (whereIdStateIs2) HealthCheckerFeedback.LogTableWarning("cbatch", dataReader, "Field 'cbatch.id' value is empty but should have a value", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks); else HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Field 'cbatch.id' value is empty but should have a value", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                errorFoundInRecordChecks = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate. IsDBNull short-circuits, so
                                            // GetDateTime is never called on a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && (dataReader.IsDBNull(idx_Key.Key) || dataReader.GetDateTime(idx_Key.Key) == VariantBlankDate))
                                            {
                                                if (whereIdStateIs2) HealthCheckerFeedback.LogTableWarning("cbatch", dataReader, "Field 'cbatch.datecreated' value is empty but should have a value", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks); else HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Field 'cbatch.datecreated' value is empty but should have a value", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                errorFoundInRecordChecks = false;
                                            }
                                            break;
                                        case "datemodified":
                                            // datemodified follows the same rule as datecreated.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && (dataReader.IsDBNull(idx_Key.Key) || dataReader.GetDateTime(idx_Key.Key) == VariantBlankDate))
                                            {
                                                if (whereIdStateIs2) HealthCheckerFeedback.LogTableWarning("cbatch", dataReader, "Field 'cbatch.datemodified' value is empty but should have a value", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks); else HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Field 'cbatch.datemodified' value is empty but should have a value", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                errorFoundInRecordChecks = false;
                                            }
                                            break;
                                        case "state":
                                            // state counts as empty when it is null or 0.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && (dataReader.IsDBNull(idx_Key.Key) || dataReader.GetInt16Safe(idx_Key.Key) == 0))
                                            {
                                                if (whereIdStateIs2) HealthCheckerFeedback.LogTableWarning("cbatch", dataReader, "Field 'cbatch.state' value is empty but should have a value", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks); else HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Field 'cbatch.state' value is empty but should have a value", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                errorFoundInRecordChecks = false;
                                            }
                                            break;
                                        case "cb_qty":
                                            // cb_qty must lie between -99999999 and 999999999. For
                                            // example, 1000000000 is reported as above the maximum
                                            // and -100000000 as below the minimum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    // actualVal feeds only the zero test and the message
                                                    // text. The comparison against the bound is done by
                                                    // FieldValueIsLess on the column itself.
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = -99999999;

                                                    // A zero value is never range-checked, and null
                                                    // values are already skipped above.
                                                    if (actualVal != 0 && dataReader.FieldValueIsLess(idx_Key.Key, expectedVal))
                                                    {
                                                        // The bound appears as fixed text in the message, so
                                                        // changing expectedVal also means changing the
                                                        // message.
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_qty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            // Upper-bound test under its own rule, independent of
                                            // the lower-bound test above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    // Read again for the upper test, giving the same
                                                    // value as the lower test.
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = 999999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsGreater(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_qty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cb_moved":
                                            // cb_moved uses the same bounds as cb_qty, -99999999
                                            // to 999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = -99999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsLess(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_moved' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = 999999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsGreater(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_moved' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cb_qtyret":
                                            // cb_qtyret uses the same bounds as cb_qty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = -99999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsLess(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_qtyret' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = 999999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsGreater(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_qtyret' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cb_cgline":
                                            // cb_cgline has narrower bounds, -999999 to 9999999.
                                            // For example, 10000000 is reported as too large and
                                            // -1000000 as too small.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = -999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsLess(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_cgline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = 9999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsGreater(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_cgline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cb_crline":
                                            // cb_crline uses the same bounds as cb_cgline.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = -999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsLess(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_crline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = 9999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsGreater(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_crline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cb_cost":
                                            // cb_cost uses the same bounds as cb_qty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = -99999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsLess(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_cost' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = 999999999;

                                                    if (actualVal != 0 && dataReader.FieldValueIsGreater(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cbatch", dataReader, string.Format("Field 'cbatch.cb_cost' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cb_lc":
                                            // cb_lc has the widest bounds, -99999999999 to
                                            // 999999999999. Breaches are logged as warnings rather
                                            // than errors, with wording that calls the limits
                                            // expected rather than allowed.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    // The L suffix makes the literal a long because it
                                                    // exceeds the int range; it then converts to decimal
                                                    // exactly.
                                                    decimal expectedVal = -99999999999L;

                                                    if (actualVal != 0 && dataReader.FieldValueIsLess(idx_Key.Key, expectedVal))
                                                    {
                                                        // Still clears the first-problem flag, even though
                                                        // this is only a warning.
                                                        HealthCheckerFeedback.LogTableWarning("cbatch", dataReader, string.Format("Field 'cbatch.cb_lc' value '{0}' is less than the expected minimum value '-99999999999' for this field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumLengthCheck))
                                            {
                                                if (!dataReader.IsDBNull(idx_Key.Key))
                                                {
                                                    decimal actualVal = dataReader.GetDecimalSafe(idx_Key.Key);
                                                    decimal expectedVal = 999999999999L;

                                                    if (actualVal != 0 && dataReader.FieldValueIsGreater(idx_Key.Key, expectedVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cbatch", dataReader, string.Format("Field 'cbatch.cb_lc' value '{0}' is greater than the expected maximum value '999999999999' for this field", actualVal), "cb_cnref|cb_cubref", "Stock Reference|Batch No.", errorFoundInRecordChecks);
                                                        errorFoundInRecordChecks = false;
                                                    }
                                                }
                                            }
                                            break;


                                    }
                                }
                            }
                        }

                        // Reached whether the loop ran to the end or stopped on cancellation.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Logged even when the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,Summary,Invalid values");
                }



                // Two independent duplicate queries follow, each run only when its key columns
                // exist and the process has not been cancelled.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cbatch,Summary,Duplicates");

                    // The composite key cb_cnref plus cb_cubref is expected to be unique.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("cb_cnref") && allFieldNames.Contains("cb_cubref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The GROUP BY returns one row per duplicated key with its count, so a key
                        // held by three rows is reported once, not three times.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [cb_cnref],[cb_cubref], count(*) FROM [cbatch] GROUP BY [cb_cnref],[cb_cubref] HAVING count(*) > 1", "cbatch", "");

                        if (dataReader != null)
                        {
                            // Here the count only drives the flag passed to the feedback; it
                            // produces no progress messages.
                            int fetchCount = 0;

                            // This loop does not test the cancellation flag, so once the query
                            // returns, every duplicate key is reported.
                            while (dataReader.Read()) // Linq takes too long so we do it old skool
                            {
                                // fetchCount == 0 is true for the first row and again each time
                                // the count wraps, so rows 1, 100001 and 200001 pass true.
                                HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Duplicate values '" + dataReader.GetExpression("cb_cnref|cb_cubref") + "' found in 'cb_cnref|cb_cubref'. This should be unique.", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", fetchCount == 0);
                                fetchCount++;
                                if (fetchCount == 100000) fetchCount = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Duplicate ids are not checked in a pre-migration health check, matching the
                    // id empty check, which also ignores zero ids there.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Same shape as the query above, grouped on id alone.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [cbatch] GROUP BY [id] HAVING count(*) > 1", "cbatch", "");

                        if (dataReader != null)
                        {
                            int fetchCount = 0;

                            while (dataReader.Read()) // Linq takes too long so we do it old skool
                            {
                                // Duplicate ids are reported against the id key, labelled Unique
                                // ID.
                                HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", fetchCount == 0);
                                fetchCount++;
                                if (fetchCount == 100000) fetchCount = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    // Logged even when cancellation skipped both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,Summary,Duplicates");
                }

                // Each child-to-parent link is checked only when its child columns exist in cbatch
                // and its parent columns exist in the parent table. Each link has its own timing.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordCheck))
                {
                    //CGLine (child) = [cb_chref], [cb_cgline] (Candidate Key), ci_doctype, ci_chref, ci_line

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("cb_chref") && allFieldNames.Contains("cb_cgline"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cbatch,cgline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's columns are read first so that the join never runs against
                        // a cgline table missing its key columns. If they are missing, only the
                        // timing is logged.
                        string[] parentAllFieldNames = Database.GetAllFieldNames("cgline", "cbatch");

                        // Both halves of the two-column key must exist in cgline.
                        if (parentAllFieldNames.Contains("ci_chref") && parentAllFieldNames.Contains("ci_line"))
                        {
                            // A child is orphaned when no cgline row has the same ci_chref and
                            // ci_line. Rows with a blank cb_chref and a zero cb_cgline are left
                            // out, so a row is checked when either part is set.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [cbatch] child LEFT OUTER JOIN [cgline] parent on child.[cb_chref] = parent.[ci_chref] and child.[cb_cgline] = parent.[ci_line] where parent.[ci_chref] is null and (child.[cb_chref] <> '' or child.[cb_cgline] <> (0)) ", "cbatch", "");

                            if (dataReader != null)
                            {
                                int fetchCount = 0;

                                // No cancellation test inside this loop, so every orphan returned
                                // by the query is reported.
                                while (dataReader.Read())
                                {
                                    // Both foreign key parts are shown joined by a bar, each
                                    // rendered through ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" + dataReader["cb_chref"].ToKeyDisplayText() + "|" + dataReader["cb_cgline"].ToKeyDisplayText() + "'", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", fetchCount == 0);
                                    fetchCount++;
                                    if (fetchCount == 100000) fetchCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        // Logged even when cgline lacked the key columns and no query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,cgline,Orphans");
                    }

                    //cname (parent) = [cb_cnref], [cn_ref] (Candidate Key), id, cn_type, cn_ref

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("cb_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cbatch,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // cname's columns are fetched so the join runs only if cn_ref exists.
                        string[] parentAllFieldNames = Database.GetAllFieldNames("cname", "cbatch");

                        if (parentAllFieldNames.Contains("cn_ref"))
                        {
                            // Rows with a blank cb_cnref are not treated as orphans, since the
                            // WHERE clause requires a non-blank value.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [cbatch] child LEFT OUTER JOIN [cname] parent on child.[cb_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cb_cnref] <> '') ", "cbatch", "");

                            if (dataReader != null)
                            {
                                int fetchCount = 0;

                                while (dataReader.Read())
                                {
                                    // The single-column key is shown through ToKeyDisplayText, and
                                    // the row is identified by stock reference and batch number.
                                    HealthCheckerFeedback.LogTableError("cbatch", dataReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + dataReader["cb_cnref"].ToKeyDisplayText() + "'", "cb_cnref|cb_cubref", "Stock Reference|Batch No.", fetchCount == 0);
                                    fetchCount++;
                                    if (fetchCount == 100000) fetchCount = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        // Logged even when cname had no cn_ref column.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,cname,Orphans");
                    }

                    // Closes the overall orphan timing after both parent checks, whether or not
                    // either one ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cbatch,Orphans");
                }
            }

            // Closes the phase opened by LogPhaseStart, on both the existing-table and
            // missing-table paths.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
