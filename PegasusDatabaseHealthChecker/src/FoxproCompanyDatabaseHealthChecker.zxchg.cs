/*
 * Checks the zxchg table for bad values and reports each problem through HealthCheckerFeedback,
 * inside one logged phase. ValidateTable_zxchg first reads the table's column names and builds
 * three lists of columns to test: each list needs the column to exist, and two of them also need a
 * rule enabled by DoCheckRule. A single forward-only reader over all rows then tests whether
 * decimal values can be read, flags very old dates, and runs empty and range tests per column. A
 * flag shared across all rows goes with most logged problems and is cleared after the first one.
 * Separate grouped queries then report repeated xc_curr and id values, and cancellation is polled
 * between rows and before each duplicate query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region [ ====================== Validate Methods ====================== ]

        /// <summary>
        /// Runs the zxchg checks in a fixed order: find the columns, scan for invalid values, then
        /// query for duplicates. The phase start and end calls bracket all of it, so a missing
        /// table still gives a phase that opens and closes with nothing logged in between.
        /// </summary>
        private void ValidateTable_zxchg()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zxchg", "zxchg", "Exchange Rates");

            // Everything below depends on the table existing; when it does not, control falls
            // straight through to LogPhaseEnd.
            if (Database.DoesTableExist("zxchg"))
            {
                // Every list below is built from this array. Enumerable.Contains on strings is an
                // exact, case-sensitive match, so a column returned with different casing from
                // these lower-case names is left out of all checks.
                string[] fieldNames = Database.GetAllFieldNames("zxchg", "");
                // Columns whose value is read once per row only to see whether the provider can
                // convert it. Each entry needs the RangeCheck rule and the column to exist.
                List<string> decimalFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldNames.Contains("id")) decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldNames.Contains("xc_dec")) decimalFields.Add("xc_dec");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldNames.Contains("xc_srate")) decimalFields.Add("xc_srate");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldNames.Contains("xc_prate")) decimalFields.Add("xc_prate");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldNames.Contains("xc_nrate")) decimalFields.Add("xc_nrate");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldNames.Contains("xc_esrate")) decimalFields.Add("xc_esrate");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldNames.Contains("xc_eprate")) decimalFields.Add("xc_eprate");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldNames.Contains("xc_enrate")) decimalFields.Add("xc_enrate");
                // Date columns are stored as a reader ordinal paired with the name. The +1 steps
                // past the recno column that the scan query puts first. For example, with
                // fieldNames starting ["id","datecreated"], datecreated at index 1 becomes ordinal
                // 2.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Needs the DateCheck rule. The same pattern repeats for the other three date
                // columns.
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && fieldNames.Contains("xc_dldate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_dldate") + 1, "xc_dldate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && fieldNames.Contains("xc_triang")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_triang") + 1, "xc_triang"));
                // Columns handled by the switch below. Unlike the two lists above, an entry here
                // depends only on the column existing. The EmptyCheck, LowerLimitCheck and
                // UpperLimitCheck rules are tested per row inside each case, so this list can be
                // non-empty even when all of those rules are off.
                List<KeyValuePair<int, string>> emptyCheckFields = new List<KeyValuePair<int, string>>();
                // The ordinal uses the same +1 shift as the date list, because the switch reads
                // these columns by position.
                if (fieldNames.Contains("id")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("xc_curr")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_curr") + 1, "xc_curr"));
                if (fieldNames.Contains("xc_desc")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_desc") + 1, "xc_desc"));
                if (fieldNames.Contains("xc_dec")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_dec") + 1, "xc_dec"));
                if (fieldNames.Contains("xc_srate")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_srate") + 1, "xc_srate"));
                if (fieldNames.Contains("xc_prate")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_prate") + 1, "xc_prate"));
                if (fieldNames.Contains("xc_nrate")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_nrate") + 1, "xc_nrate"));
                if (fieldNames.Contains("xc_esrate")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_esrate") + 1, "xc_esrate"));
                if (fieldNames.Contains("xc_eprate")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_eprate") + 1, "xc_eprate"));
                if (fieldNames.Contains("xc_enrate")) emptyCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("xc_enrate") + 1, "xc_enrate"));

                // The scan is skipped only when all three lists are empty, for example on a table
                // that has none of the named columns.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || emptyCheckFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key text is passed to LogEndTime after the scan; keep the two
                    // strings identical when editing either one.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zxchg,Summary,Invalid values");

                    // RecNo() is projected as the first column, which is why every ordinal key
                    // above is the field-name index plus one. Reads by name, such as
                    // odr[decimalField] and odr["state"], are not affected by this shift.
                    OleDbDataReader odr = Database.GetDataReader("SELECT RecNo() as recno, * FROM zxchg", "zxchg", "");
                    // A null reader skips the scan, but the start and end times are still logged
                    // around it.
                    if (odr != null)
                    {
                        // batch counts decimal-field reads rather than rows, and batchCount
                        // numbers the progress messages.
                        int batch = 0;
                        // validateMigratedData starts true, is only ever set to false, and is
                        // never reset per row. So across the whole scan, the first problem logged
                        // with it passes true and every later one passes false. The old-date
                        // checks pass a literal true and leave it unchanged.
                        bool validateMigratedData = true;
                        int batchCount = 0;
                        string value = string.Empty;
                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows, and the reader is still closed after the loop.
                        while (!(HealthCheckerFeedback.Result.ProcessCancelled) && odr.Read())
                        {
                            // Built fresh for each row: it lists the columns whose read threw
                            // InvalidOperationException, and the switch skips those columns for
                            // this row only.
                            List<string> errorCheckFields = new List<string>();

                            foreach (string decimalField in decimalFields)
                            {
                                // The resulting string is not examined further. Converting the
                                // field makes the provider decode it, and that decode is where the
                                // exceptions below are raised.
                                try { value = odr[decimalField].ToString(); }
                                catch (InvalidOperationException invalidOpEX)
                                {
                                    // The provider's message prefix is matched so that a plainer
                                    // explanation about an oversized value can be logged. Any
                                    // other InvalidOperationException keeps its own message as the
                                    // reason.
                                    if (invalidOpEX.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zxchg", odr, "Cannot read value from 'zxchg." + decimalField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "xc_curr", "Currency Code", validateMigratedData);
                                    else
                                        HealthCheckerFeedback.LogTableError("zxchg", odr, "Cannot read value from 'zxchg." + decimalField + "'. Reason: " + invalidOpEX.Message + ".", "xc_curr", "Currency Code", validateMigratedData);
                                    // Only this branch records the column, so for the rest of this
                                    // row the empty and range cases skip it instead of reading the
                                    // same value again.
                                    errorCheckFields.Add(decimalField);
                                    // Clearing after the log call means this problem carried the
                                    // current flag value and later ones carry false.
                                    validateMigratedData = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged with their message, but the
                                    // column is not added to errorCheckFields, so its checks in
                                    // the switch still run for this row.
                                    HealthCheckerFeedback.LogTableError("zxchg", odr, "Cannot read value from 'zxchg." + decimalField + "'. Reason: " + ex.Message + ".", "xc_curr", "Currency Code", validateMigratedData);
                                    validateMigratedData = false;
                                }

                                // This counts once per decimal column per row. With all eight
                                // decimal columns present, a progress message appears about every
                                // 12,500 rows (100,000 / 8).
                                batch++;
                                if (batch == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    // Resetting after each message keeps batch below 100,000,
                                    // while batchCount holds the running number of messages.
                                    batch = 0;
                                }
                            }

                            // Null dates are skipped. Any year before 1899 is reported: a year
                            // before 1753 as an error, and 1753 to 1898 as a warning. For example,
                            // 15/06/1700 gives an error, 15/06/1850 a warning, and 15/06/1900
                            // passes.
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // The ordinal key from dateFields is used here, so the +1 shift
                                // must stay in step with the recno column in the query.
                                if (!odr.IsDBNull(dateField.Key) && (odr.GetDateTime(dateField.Key).Year < 1899))
                                {
                                    // The value is read a second time to build the message text in
                                    // dd/MM/yyyy form.
                                    DateTime dt = odr.GetDateTime(dateField.Key);
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zxchg", odr, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zxchg", odr, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // state is true when the row has a state column that reads as the text
                            // "2". In that case, the empty checks below log warnings instead of
                            // errors; the range checks ignore it.
                            var state = (fieldNames.Contains("state") && odr["state"].ToString() == "2");

                            // Most cases follow the same pattern: test the rule with DoCheckRule,
                            // test the value, log it, then clear validateMigratedData.
                            foreach (KeyValuePair<int, string> emptyCheckField in emptyCheckFields)
                            {
                                // A column recorded as unreadable earlier in this row is not read
                                // again here.
                                if (errorCheckFields.Contains(emptyCheckField.Value))
                                    continue;

                                // Cases are matched by column name, while reads use the ordinal
                                // stored with it. A column added to emptyCheckFields without a
                                // matching case is silently passed over.
                                switch (emptyCheckField.Value)
                                {
                                    case "id":
                                        // Because && binds tighter than ||, this reads as null OR
                                        // (zero AND not pre-migration). A null id is always
                                        // flagged, but an id of 0 is flagged only outside a
                                        // pre-migration check.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (odr.IsDBNull(emptyCheckField.Key) || odr.GetDecimalSafe(emptyCheckField.Key) == 0 && !IsPreMigrationHealthCheck))
                                        {
                                            // Only the severity depends on state; the message text
                                            // is the same for both.
                                            if(state)
                                                HealthCheckerFeedback.LogTableWarning("zxchg", odr, "Field 'zxchg.id' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            else
                                                HealthCheckerFeedback.LogTableError("zxchg", odr, "Field 'zxchg.id' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            // Cleared whether a warning or an error was logged.
                                            validateMigratedData = false;
                                        }
                                        break;
                                    case "datecreated":
                                        // A date equal to VariantBlankDate counts as empty, the
                                        // same as a null.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (odr.IsDBNull(emptyCheckField.Key) || odr.GetDateTime(emptyCheckField.Key) == VariantBlankDate))
                                        {
                                            if (state)
                                                HealthCheckerFeedback.LogTableWarning("zxchg", odr, "Field 'zxchg.datecreated' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            else
                                                HealthCheckerFeedback.LogTableError("zxchg", odr, "Field 'zxchg.datecreated' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            validateMigratedData = false;
                                        }
                                        break;
                                    case "datemodified":
                                        // Same test as datecreated: null or equal to
                                        // VariantBlankDate.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (odr.IsDBNull(emptyCheckField.Key) || odr.GetDateTime(emptyCheckField.Key) == VariantBlankDate))
                                        {
                                            if (state)
                                                HealthCheckerFeedback.LogTableWarning("zxchg", odr, "Field 'zxchg.datemodified' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            else
                                                HealthCheckerFeedback.LogTableError("zxchg", odr, "Field 'zxchg.datemodified' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            validateMigratedData = false;
                                        }
                                        break;
                                    case "state":
                                        // state counts as empty when it is null or when
                                        // GetInt16Safe reads it as 0.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (odr.IsDBNull(emptyCheckField.Key) || odr.GetInt16Safe(emptyCheckField.Key) == 0))
                                        {
                                            if (state)
                                                HealthCheckerFeedback.LogTableWarning("zxchg", odr, "Field 'zxchg.state' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            else
                                                HealthCheckerFeedback.LogTableError("zxchg", odr, "Field 'zxchg.state' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            validateMigratedData = false;
                                        }
                                        break;
                                    case "xc_curr":
                                        // A string is empty when it is null or when GetStringSafe
                                        // returns exactly the empty string.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (odr.IsDBNull(emptyCheckField.Key) || odr.GetStringSafe(emptyCheckField.Key) == ""))
                                        {
                                            if (state)
                                                HealthCheckerFeedback.LogTableWarning("zxchg", odr, "Field 'zxchg.xc_curr' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            else
                                                HealthCheckerFeedback.LogTableError("zxchg", odr, "Field 'zxchg.xc_curr' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            validateMigratedData = false;
                                        }
                                        break;
                                    case "xc_desc":
                                        // Same empty-string test as xc_curr, applied to the
                                        // description column.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyCheck) && (odr.IsDBNull(emptyCheckField.Key) || odr.GetStringSafe(emptyCheckField.Key) == ""))
                                        {
                                            if (state)
                                                HealthCheckerFeedback.LogTableWarning("zxchg", odr, "Field 'zxchg.xc_desc' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            else
                                                HealthCheckerFeedback.LogTableError("zxchg", odr, "Field 'zxchg.xc_desc' value is empty but should have a value", "xc_curr", "Currency Code", validateMigratedData);
                                            validateMigratedData = false;
                                        }
                                        break;
                                    // From here on, the cases apply range limits instead of empty
                                    // tests. They do not look at state and need no EmptyCheck
                                    // rule.
                                    case "xc_dec":
                                        // xc_dec must lie from 0 to 9, and a breach is logged as
                                        // an error rather than a warning. The col_value != 0 guard
                                        // means zero is never range-tested: -2 is reported as
                                        // below 0 and 12 as above 9, while 0 and 5 pass.
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowerLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal minValue = default(decimal);
                                                // The comparison goes through FieldValueIsLess on
                                                // the reader. col_value only rules out zero and
                                                // fills in the message.
                                                if (col_value != 0 && odr.FieldValueIsLess(emptyCheckField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zxchg", odr, String.Format("Field 'zxchg.xc_dec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        // The upper test reads the value again on its own, so it
                                        // runs even when the lower rule is off.
                                        if (DoCheckRule(HealthCheckerRuleTypes.UpperLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal maxValue = 9;
                                                // The limit sits in maxValue, but the message
                                                // repeats 9 as literal text; change both together.
                                                if (col_value != 0 && odr.FieldValueIsGreater(emptyCheckField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("zxchg", odr, String.Format("Field 'zxchg.xc_dec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        break;
                                    // The rate columns share the bounds -9999999999 to 99999999999
                                    // and report a breach as a warning. As with xc_dec, a zero
                                    // value skips both tests. For example, 100000000000 is
                                    // reported as above the maximum, and -10000000000 as below the
                                    // minimum.
                                    case "xc_srate":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowerLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal minValue = -9999999999;
                                                // FieldValueIsLess does the comparison; col_value
                                                // only gates the zero case and supplies the message
                                                // text.
                                                if (col_value != 0 && odr.FieldValueIsLess(emptyCheckField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_srate' value '{0}' is less than the expected minimum value '-9999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.UpperLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                // This bound is one digit longer than the lower
                                                // bound's magnitude: 11 nines against 10.
                                                decimal maxValue = 99999999999;
                                                if (col_value != 0 && odr.FieldValueIsGreater(emptyCheckField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_srate' value '{0}' is greater than the expected maximum value '99999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same bounds, severity and zero rule as xc_srate.
                                    case "xc_prate":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowerLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal minValue = -9999999999;
                                                if (col_value != 0 && odr.FieldValueIsLess(emptyCheckField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_prate' value '{0}' is less than the expected minimum value '-9999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.UpperLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal maxValue = 99999999999;
                                                if (col_value != 0 && odr.FieldValueIsGreater(emptyCheckField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_prate' value '{0}' is greater than the expected maximum value '99999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same bounds, severity and zero rule as xc_srate.
                                    case "xc_nrate":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowerLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal minValue = -9999999999;
                                                if (col_value != 0 && odr.FieldValueIsLess(emptyCheckField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_nrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.UpperLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal maxValue = 99999999999;
                                                if (col_value != 0 && odr.FieldValueIsGreater(emptyCheckField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_nrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same bounds, severity and zero rule as xc_srate.
                                    case "xc_esrate":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowerLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal minValue = -9999999999;
                                                if (col_value != 0 && odr.FieldValueIsLess(emptyCheckField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_esrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.UpperLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal maxValue = 99999999999;
                                                if (col_value != 0 && odr.FieldValueIsGreater(emptyCheckField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_esrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same bounds, severity and zero rule as xc_srate.
                                    case "xc_eprate":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowerLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal minValue = -9999999999;
                                                if (col_value != 0 && odr.FieldValueIsLess(emptyCheckField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_eprate' value '{0}' is less than the expected minimum value '-9999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.UpperLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal maxValue = 99999999999;
                                                if (col_value != 0 && odr.FieldValueIsGreater(emptyCheckField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_eprate' value '{0}' is greater than the expected maximum value '99999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same bounds, severity and zero rule as xc_srate. This is the
                                    // last case, and no default branch exists.
                                    case "xc_enrate":
                                        if (DoCheckRule(HealthCheckerRuleTypes.LowerLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal minValue = -9999999999;
                                                if (col_value != 0 && odr.FieldValueIsLess(emptyCheckField.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_enrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.UpperLimitCheck))
                                        {
                                            if (!odr.IsDBNull(emptyCheckField.Key))
                                            {
                                                decimal col_value = odr.GetDecimalSafe(emptyCheckField.Key);
                                                decimal maxValue = 99999999999;
                                                if (col_value != 0 && odr.FieldValueIsGreater(emptyCheckField.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("zxchg", odr, String.Format("Field 'zxchg.xc_enrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", col_value), "xc_curr", "Currency Code", validateMigratedData);
                                                    validateMigratedData = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // Reached when the rows run out or when cancellation stops the loop. The
                        // duplicate checks below open their own readers.
                        odr.Close();
                        odr = null;
                    }

                    // Logged even when the reader was null or the scan was cancelled partway
                    // through.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zxchg,Summary,Invalid values");
                }
                // The duplicate queries need only the DuplicateCheck rule and run whether or not
                // the invalid-values scan did.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zxchg,Summary,Duplicates");

                    // Cancellation is checked once before each query, not while its rows are being
                    // read.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("xc_curr"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The grouped query returns one row for each repeated xc_curr value,
                        // together with its count. Three records sharing the same code therefore
                        // produce one log entry, not three.
                        OleDbDataReader odr = Database.GetDataReader("SELECT xc_curr, count(*) FROM zxchg GROUP BY xc_curr HAVING count(*) > 1", "zxchg", "");
                        if (odr != null)
                        {
                            int recordCounter = 0;
                            while (odr.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time recordCounter wraps, that is, for result rows 1, 100,001,
                                // 200,001 and so on.
                                HealthCheckerFeedback.LogTableError("zxchg", odr, "Duplicate values '" + odr.GetExpression("xc_curr") + "' found in 'xc_curr'. This should be unique.", "xc_curr", "Currency Code", (recordCounter == 0));
                                recordCounter++;
                                // Wrapping to zero makes the next row pass true again.
                                if (recordCounter == 100000) recordCounter = 0;
                            }
                            // Closing each reader before the next query opens its own keeps only
                            // one duplicate reader active at a time.
                            odr.Close();
                            odr = null;
                        }
                    }

                    // Duplicate ids are sought only outside a pre-migration check, matching the id
                    // zero test above, which is also skipped in that mode.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled) && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Same grouping approach as the xc_curr query: one result row for each id
                        // that appears more than once.
                        OleDbDataReader odr = Database.GetDataReader("SELECT id, count(*) FROM zxchg GROUP BY id HAVING count(*) > 1", "zxchg", "");
                        if (odr != null)
                        {
                            int recordCounter = 0;
                            while (odr.Read())
                            {
                                // Uses the same counter scheme as the xc_curr query, but names id
                                // as the key column in the log entry.
                                HealthCheckerFeedback.LogTableError("zxchg", odr, "Duplicate values '" + odr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (recordCounter == 0));
                                recordCounter++;
                                if (recordCounter == 100000) recordCounter = 0;
                            }
                            odr.Close();
                            odr = null;
                        }
                    }

                    // Pairs with the LogStartTime key for duplicates and is logged even after a
                    // cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zxchg,Summary,Duplicates");
                }

            }

            // Closes the phase opened at the start, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
