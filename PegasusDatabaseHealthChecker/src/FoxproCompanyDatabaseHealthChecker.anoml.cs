/*
 * Checks the anoml table of a FoxPro company database and reports what it finds through
 * HealthCheckerFeedback. If the table is absent, it only opens and closes the phase. It reads the
 * table's column names once and builds lists of columns to check from those names and the enabled
 * rules. It then streams every record through one reader to test readability, date ranges, empty
 * values, code lists and numeric bounds. Separate queries look for duplicate id values and for
 * child records whose keys have no match in nacnt, njob or nproj, each section guarded by
 * DoCheckRule and timed with paired LogStartTime and LogEndTime keys.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the anoml checks in a fixed order: invalid values, then duplicates, then orphan
        /// links. It takes no input and returns nothing, and every finding goes to
        /// HealthCheckerFeedback. Database, DoCheckRule, IsPreMigrationHealthCheck and
        /// VariantBlankDate come from the rest of the class.
        /// </summary>
        private void ValidateTable_anoml()
        {
            // Opens the phase for the whole table. The matching LogPhaseEnd at the end of the
            // method runs whether or not the table exists, so the two calls must stay paired
            // around every branch.
            HealthCheckerFeedback.LogPhaseStart("Table anoml", "anoml", "Nominal Transfer");

            // Field Validation
            if (Database.DoesTableExist("anoml"))
            {
                // Every later decision depends on these names: a check is only set up for a column
                // that appears in this array. Contains on a string array uses the default string
                // equality, so a name must match exactly, including case.
                string[] allTableFields = Database.GetAllFieldNames("anoml", "");

                // Check existence of mandatory fields
                List<string> mandatoryFields = new List<string>();
                // Columns listed here are read by name on every record to catch values the
                // provider cannot convert. A column that fails is then left out of the empty and
                // range checks below. Each line adds its column only when the mandatory rule is on
                // and the column is present, so on a table without ax_fcdec that column is simply
                // not read.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatory) && allTableFields.Contains("id")) mandatoryFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatory) && allTableFields.Contains("ax_value")) mandatoryFields.Add("ax_value");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatory) && allTableFields.Contains("ax_fvalue")) mandatoryFields.Add("ax_fvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatory) && allTableFields.Contains("ax_fcrate")) mandatoryFields.Add("ax_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatory) && allTableFields.Contains("ax_fcdec")) mandatoryFields.Add("ax_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatory) && allTableFields.Contains("ax_jrnl")) mandatoryFields.Add("ax_jrnl");

                // Check existence of datetime fields
                List<KeyValuePair<int, string>> datetimeFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with a column name. The ordinal is the
                // column's position in allTableFields plus one, because the scan query below puts
                // recno in front of all table columns. For example, if datecreated is the third
                // name (index 2), its value is read at ordinal 3.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && allTableFields.Contains("datecreated")) datetimeFields.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && allTableFields.Contains("datemodified")) datetimeFields.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && allTableFields.Contains("ax_date")) datetimeFields.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ax_date") + 1, "ax_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && allTableFields.Contains("ax_nlpdate")) datetimeFields.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ax_nlpdate") + 1, "ax_nlpdate"));

                // Check existence of mandatory fields that are also to be checked for empty value
                List<KeyValuePair<int, string>> checkForEmptyValue = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without looking at any rule, so
                // it has entries whenever any listed column exists. The rule for each column is
                // tested later inside the switch, so a column here may end up with no check at all
                // when its rule is off.
                if (allTableFields.Contains("id")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("id") + 1, "id"));
                if (allTableFields.Contains("datecreated")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allTableFields.Contains("datemodified")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allTableFields.Contains("state")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("state") + 1, "state"));
                if (allTableFields.Contains("ax_source")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ax_source") + 1, "ax_source"));
                if (allTableFields.Contains("ax_value")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ax_value") + 1, "ax_value"));
                if (allTableFields.Contains("ax_done")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ax_done") + 1, "ax_done"));
                if (allTableFields.Contains("ax_fvalue")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ax_fvalue") + 1, "ax_fvalue"));
                if (allTableFields.Contains("ax_fcrate")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ax_fcrate") + 1, "ax_fcrate"));
                if (allTableFields.Contains("ax_fcdec")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ax_fcdec") + 1, "ax_fcdec"));
                if (allTableFields.Contains("ax_jrnl")) checkForEmptyValue.Add(new KeyValuePair<int, string>(allTableFields.GetArrayIndex("ax_jrnl") + 1, "ax_jrnl"));

                // The record scan only runs if at least one list has an entry. Because the last
                // list ignores rules, this holds for any anoml table that has one of its eleven
                // columns.
                if (mandatoryFields.Count > 0 || datetimeFields.Count > 0 || checkForEmptyValue.Count > 0)
                {
                    // The phase message is what the user sees, while the timing key groups this
                    // scan in the summary; the same key string must be passed to the LogEndTime
                    // call after the scan.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,Summary,Invalid values");
                    // RecNo() is placed as the first column so that reader positions line up with
                    // allTableFields shifted by one, which the ordinal keys above depend on.
                    // Records are read one at a time through this reader. A null reader skips the
                    // scan, but the end time is still logged.
                    OleDbDataReader readerInvalid = Database.GetDataReader("SELECT RecNo() as recno, * FROM anoml", "anoml", "");
                    if (readerInvalid != null)
                    {
                        // iCount numbers the progress batches and resultCount counts toward the
                        // batch size. isFirstErrorForRecord is passed as the last argument of most
                        // log calls and set to false once something has been logged; it is
                        // declared outside the loop, so its value carries from one record to the
                        // next.
                        int iCount = 0;
                        bool isFirstErrorForRecord = true;
                        int resultCount = 0;
                        string fieldValueString = string.Empty;

                        // Cancellation is tested before each record, so a cancel stops the scan
                        // between records and falls through to closing the reader.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (readerInvalid.Read()))
                        {
                            // Collects the mandatory columns that could not be read for this
                            // record, so the empty and range checks below do not try to read them
                            // again.
                            List<string> invalidValueFields = new List<string>();
                            // Check mandatory fields can be read
                            foreach (string mandatoryField in mandatoryFields)
                            {
                                // Reading through the indexer and ToString makes the provider
                                // convert the stored value. The string itself is not used
                                // afterwards; what matters is whether the read throws.
                                try
                                {
                                    fieldValueString = readerInvalid[mandatoryField].ToString();
                                }
                                catch (InvalidOperationException invalidExc)
                                {
                                    // A decimal the provider cannot convert surfaces as an
                                    // InvalidOperationException whose message starts with this
                                    // text, and it gets a plainer explanation. Any other
                                    // InvalidOperationException has its own message appended
                                    // instead.
                                    if (invalidExc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, "Cannot read value from 'anoml." + mandatoryField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstErrorForRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, "Cannot read value from 'anoml." + mandatoryField + "'. Reason: " + invalidExc.Message + ".", "id", "Unique ID", isFirstErrorForRecord);

                                    // Only this catch marks the column as unreadable for the
                                    // current record.
                                    invalidValueFields.Add(mandatoryField);
                                    isFirstErrorForRecord = false;
                                }
                                catch (Exception exc)
                                {
                                    // Other exception types are logged with their message, but the
                                    // column is not added to invalidValueFields, so the switch
                                    // below will still read it.
                                    HealthCheckerFeedback.LogTableError("anoml", readerInvalid, "Cannot read value from 'anoml." + mandatoryField + "'. Reason: " + exc.Message + ".", "id", "Unique ID", isFirstErrorForRecord);
                                    isFirstErrorForRecord = false;
                                }
                                // The counter moves once per mandatory column read, not once per
                                // record. With six mandatory columns, a progress message therefore
                                // appears about every 16,667 records (100000 / 6).
                                resultCount++;
                                if (resultCount == 100000)
                                {
                                    // Resetting to zero after each message keeps the equality test
                                    // exact, and batch numbers run 1, 2, 3 and so on.
                                    iCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iCount));
                                    resultCount = 0;
                                }
                            }

                            // Check dates are not invalid or suspiciously old
                            foreach (KeyValuePair<int, string> dateField in datetimeFields)
                            {
                                // Null dates are skipped. A date is only examined when its year is
                                // below 1899, and it is then split in two: years before 1753 are
                                // errors and years 1753 to 1898 are warnings. For example,
                                // 15/06/1700 gives an error and 15/06/1850 a warning. These calls
                                // pass true as the first-error flag and leave
                                // isFirstErrorForRecord unchanged.
                                if (!readerInvalid.IsDBNull(dateField.Key) && readerInvalid.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateFromRecord = readerInvalid.GetDateTime(dateField.Key);
                                    if (dateFromRecord.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, "Invalid date '" + dateFromRecord.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, "Suspect date '" + dateFromRecord.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // If the record is a quarantined record then the value checking should be relaxed
                            bool isQuarantinedRecord = allTableFields.Contains("state") && readerInvalid["state"].ToString() == "2";

                            // Check mandatory fields are not empty/have a value
                            foreach (KeyValuePair<int, string> emptyCheckField in checkForEmptyValue)
                            {
                                // Columns that already failed the readability check are skipped
                                // here, so one bad value yields a single error rather than a
                                // second failure from a typed read.
                                if (!invalidValueFields.Contains(emptyCheckField.Value))
                                {
                                    // Every case follows the same shape: test its rule, test for
                                    // null or a bad value, log, then clear isFirstErrorForRecord.
                                    // Only the four empty-value cases (id, datecreated,
                                    // datemodified, state) choose between warning and error by
                                    // quarantine status; code and range findings log the same way
                                    // either way.
                                    switch (emptyCheckField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // By C# precedence this reads as null OR (zero AND
                                                // not a pre-migration run). A null id is reported on
                                                // every run, while a zero id is only reported
                                                // outside pre-migration checks.
                                                if (readerInvalid.IsDBNull(emptyCheckField.Key) || readerInvalid.GetDecimalSafe(emptyCheckField.Key) == 0m && (!IsPreMigrationHealthCheck))
                                                {
                                                    // A record whose state reads as "2" is treated as
                                                    // quarantined and gets a warning instead of an
                                                    // error.
                                                    if (isQuarantinedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, "Field 'anoml.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, "Field 'anoml.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    isFirstErrorForRecord = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate, the value this class compares
                                                // against as a blank date.
                                                if (readerInvalid.IsDBNull(emptyCheckField.Key) || readerInvalid.GetDateTime(emptyCheckField.Key) == VariantBlankDate)
                                                {
                                                    if (isQuarantinedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, "Field 'anoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, "Field 'anoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    isFirstErrorForRecord = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                if (readerInvalid.IsDBNull(emptyCheckField.Key) || readerInvalid.GetDateTime(emptyCheckField.Key) == VariantBlankDate)
                                                {
                                                    if (isQuarantinedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, "Field 'anoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, "Field 'anoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    isFirstErrorForRecord = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // A state of zero is treated the same as a null
                                                // state.
                                                if (readerInvalid.IsDBNull(emptyCheckField.Key) || readerInvalid.GetInt16Safe(emptyCheckField.Key) == 0)
                                                {
                                                    if (isQuarantinedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, "Field 'anoml.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, "Field 'anoml.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorForRecord);
                                                    isFirstErrorForRecord = false;
                                                }
                                            }
                                            break;

                                        case "ax_source":
                                            // Null is skipped. Any other value outside A, P, S and
                                            // W, including an empty string, is logged as a warning
                                            // under the VerifyValues rule rather than the
                                            // empty-value rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.VerifyValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    // ToKeyDisplayText is used only to render the value
                                                    // inside the message.
                                                    string fieldvalue = readerInvalid.GetStringSafe(emptyCheckField.Key);
                                                    if (!(fieldvalue == "A" || fieldvalue == "P" || fieldvalue == "S" || fieldvalue == "W"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, "Unrecognized code '" + fieldvalue.ToKeyDisplayText() + "' in field 'anoml." + emptyCheckField.Value + "'. Recognized codes are 'A, P, S, W'", "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ax_value":
                                            // The minimum and maximum checks are separate rules,
                                            // and each re-reads the value. A zero value is skipped
                                            // before comparison, so zero never triggers a bound.
                                            // For example, -100000000000 is below -99999999999 and
                                            // logs a warning, while -5 does not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal minimumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    // The literal is a long converted implicitly to
                                                    // decimal. The same bound also appears as text in
                                                    // the message, so both must be changed together.
                                                    decimal checkValue = -99999999999;
                                                    // The != 0 test short-circuits, so FieldValueIsLess
                                                    // is only called for non-zero values.
                                                    if (minimumValue != 0 && readerInvalid.FieldValueIsLess<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, string.Format("Field 'anoml.ax_value' value '{0}' is less than the expected minimum value '-99999999999' for this field", minimumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            // The upper bound 999999999999 has twelve nines, one
                                            // more than the lower bound, so ax_value is checked
                                            // against -99999999999 below and 999999999999 above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaxValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal maximumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    decimal checkValue = 999999999999;
                                                    if (maximumValue != 0 && readerInvalid.FieldValueIsGreater<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, string.Format("Field 'anoml.ax_value' value '{0}' is greater than the expected maximum value '999999999999' for this field", maximumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ax_done":
                                            if (DoCheckRule(HealthCheckerRuleTypes.VerifyValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    string fieldvalue = readerInvalid.GetStringSafe(emptyCheckField.Key);
                                                    // Unlike ax_source, an empty string is an accepted
                                                    // code for ax_done, and null is skipped altogether.
                                                    if (!(fieldvalue == "" || fieldvalue == "A" || fieldvalue == "Y"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, "Unrecognized code '" + fieldvalue.ToKeyDisplayText() + "' in field 'anoml." + emptyCheckField.Value + "'. Recognized codes are '[Empty], A, Y'", "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ax_fvalue":
                                            // ax_fvalue uses the same bounds as ax_value but
                                            // reports breaches as errors rather than warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal minimumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    decimal checkValue = -99999999999;
                                                    if (minimumValue != 0 && readerInvalid.FieldValueIsLess<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, string.Format("Field 'anoml.ax_fvalue' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", minimumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaxValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal maximumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    decimal checkValue = 999999999999;
                                                    if (maximumValue != 0 && readerInvalid.FieldValueIsGreater<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, string.Format("Field 'anoml.ax_fvalue' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", maximumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ax_fcrate":
                                            // The ax_fcrate bounds are one digit narrower than
                                            // those of ax_value, -9999999999 to 99999999999, and
                                            // breaches are logged as warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal minimumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    decimal checkValue = -9999999999;
                                                    if (minimumValue != 0 && readerInvalid.FieldValueIsLess<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, string.Format("Field 'anoml.ax_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", minimumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaxValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal maximumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    decimal checkValue = 99999999999;
                                                    if (maximumValue != 0 && readerInvalid.FieldValueIsGreater<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("anoml", readerInvalid, string.Format("Field 'anoml.ax_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", maximumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ax_fcdec":
                                            // ax_fcdec is checked against 0 and 9, so a value of
                                            // -1 or 12 is logged as an error. Because zero is
                                            // skipped before comparing, the lower check can only
                                            // fire for negative values.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal minimumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    decimal checkValue = 0m;
                                                    if (minimumValue != 0 && readerInvalid.FieldValueIsLess<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, string.Format("Field 'anoml.ax_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", minimumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaxValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal maximumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    decimal checkValue = 9;
                                                    if (maximumValue != 0 && readerInvalid.FieldValueIsGreater<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, string.Format("Field 'anoml.ax_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", maximumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ax_jrnl":
                                            // ax_jrnl is checked against -9999999 below and
                                            // 99999999 above, and breaches are logged as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal minimumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    decimal checkValue = -9999999;
                                                    if (minimumValue != 0 && readerInvalid.FieldValueIsLess<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, string.Format("Field 'anoml.ax_jrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", minimumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaxValues))
                                            {
                                                if (!readerInvalid.IsDBNull(emptyCheckField.Key))
                                                {
                                                    decimal maximumValue = readerInvalid.GetDecimalSafe(emptyCheckField.Key);
                                                    decimal checkValue = 99999999;
                                                    if (maximumValue != 0 && readerInvalid.FieldValueIsGreater<decimal>(emptyCheckField.Key, checkValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("anoml", readerInvalid, string.Format("Field 'anoml.ax_jrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", maximumValue), "id", "Unique ID", isFirstErrorForRecord);
                                                        isFirstErrorForRecord = false;
                                                    }
                                                }
                                            }
                                            break;

                                    }
                                }
                            }
                        }
                        // The reader is closed here once the loop ends, either after the last
                        // record or on cancellation.
                        readerInvalid.Close();
                        readerInvalid = null;
                    }

                    // This is logged even when the reader was null, so the start time above always
                    // has its end.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,Summary,Duplicates");

                    // The duplicate query is skipped for pre-migration runs and after
                    // cancellation, but its start and end times are still logged. Cancellation is
                    // not tested again inside the read loop.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck))
                    {
                        if (allTableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Grouping by id returns one row per id value that occurs more than
                            // once, so an id stored three times gives one finding, not three.
                            OleDbDataReader readerDuplicates = Database.GetDataReader("SELECT id, count(*) FROM anoml GROUP BY id HAVING count(*) > 1", "anoml", "");
                            if (readerDuplicates != null)
                            {
                                int resultCount = 0;
                                while (readerDuplicates.Read())
                                {
                                    // resultCount == 0 is true for the first row and for every row
                                    // after a reset. With the reset at 100000, rows 1, 100001,
                                    // 200001 and so on pass true. GetExpression("id") supplies the
                                    // duplicated value for the message.
                                    HealthCheckerFeedback.LogTableError("anoml", readerDuplicates, "Duplicate values '" + readerDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", resultCount == 0);
                                    resultCount++;
                                    // This counter only feeds the first-row flag; unlike the
                                    // record scan, this loop writes no progress messages.
                                    if (resultCount == 100000) resultCount = 0;
                                }
                                readerDuplicates.Close();
                                readerDuplicates = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,Summary,Duplicates");
                }

                // Check for orphaned record links
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
                {
                    // Check for orphaned record links - nacnt:main
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (allTableFields.Contains("ax_nacnt") && allTableFields.Contains("ax_ncntr")))
                    {
                        // Each orphan section has its own start and end time. It is entered only
                        // when the child columns exist and no cancel has been requested.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,nacnt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's columns are checked before the join is built. If
                        // nacnt lacks either key column, the query is not run, but the end time is
                        // still logged.
                        string[] allFieldsInForeignTable = Database.GetAllFieldNames("nacnt", "anoml");
                        if (allFieldsInForeignTable.Contains("na_acnt") && allFieldsInForeignTable.Contains("na_cntr"))
                        {
                            // The link matches the two child columns joined end to end against the
                            // two parent columns joined the same way. The left outer join with
                            // IsNull on the parent key keeps only children without a match, and
                            // rows where both child columns are empty are excluded. Empty strings
                            // are written as escaped quotes inside the C# literal.
                            OleDbDataReader readerOrphanCheck = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM anoml child LEFT OUTER JOIN nacnt parent on child.ax_nacnt+child.ax_ncntr == parent.na_acnt+parent.na_cntr where IsNull(parent.na_acnt) and (child.ax_nacnt != \"\" or child.ax_ncntr != \"\") ", "anoml", "");
                            if (readerOrphanCheck != null)
                            {
                                int resultCount = 0;
                                while (readerOrphanCheck.Read())
                                {
                                    // Both key parts are shown separated by a bar; for example,
                                    // ax_nacnt ACC1 and ax_ncntr CTR2 appear as ACC1|CTR2.
                                    HealthCheckerFeedback.LogTableError("anoml", readerOrphanCheck, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + readerOrphanCheck["ax_nacnt"].ToKeyDisplayText() + "|" + readerOrphanCheck["ax_ncntr"].ToKeyDisplayText() + "'", "id", "Unique ID", resultCount == 0);
                                    resultCount++;
                                    if (resultCount == 100000) resultCount = 0;
                                }
                                readerOrphanCheck.Close();
                                readerOrphanCheck = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,nacnt,Orphans");
                    }

                    // Check for orphaned record links - njob:main
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (allTableFields.Contains("ax_job")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,njob,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The njob check follows the same pattern with a single key, matching
                        // ax_job against no_job.
                        string[] allFieldsInForeignTable = Database.GetAllFieldNames("njob", "anoml");
                        if (allFieldsInForeignTable.Contains("no_job"))
                        {
                            // Children with an empty ax_job are left out, so a blank job reference
                            // is never reported as an orphan.
                            OleDbDataReader readerOrphanCheck = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM anoml child LEFT OUTER JOIN njob parent on child.ax_job == parent.no_job where IsNull(parent.no_job) and (child.ax_job != \"\") ", "anoml", "");
                            if (readerOrphanCheck != null)
                            {
                                int resultCount = 0;
                                while (readerOrphanCheck.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("anoml", readerOrphanCheck, "Referential integrity issue. No matching record can be found in 'njob' for foreign key '" + readerOrphanCheck["ax_job"].ToKeyDisplayText() + "'", "id", "Unique ID", resultCount == 0);
                                    resultCount++;
                                    if (resultCount == 100000) resultCount = 0;
                                }
                                readerOrphanCheck.Close();
                                readerOrphanCheck = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,njob,Orphans");
                    }

                    // Check for orphaned record links - nproj:main
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (allTableFields.Contains("ax_project")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.anoml,nproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The project check uses the same single-key pattern, matching ax_project
                        // against nr_project and skipping empty ax_project values.
                        string[] allFieldsInForeignTable = Database.GetAllFieldNames("nproj", "anoml");
                        if (allFieldsInForeignTable.Contains("nr_project"))
                        {
                            OleDbDataReader readerOrphanCheck = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM anoml child LEFT OUTER JOIN nproj parent on child.ax_project == parent.nr_project where IsNull(parent.nr_project) and (child.ax_project != \"\") ", "anoml", "");
                            if (readerOrphanCheck != null)
                            {
                                int resultCount = 0;
                                while (readerOrphanCheck.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("anoml", readerOrphanCheck, "Referential integrity issue. No matching record can be found in 'nproj' for foreign key '" + readerOrphanCheck["ax_project"].ToKeyDisplayText() + "'", "id", "Unique ID", resultCount == 0);
                                    resultCount++;
                                    if (resultCount == 100000) resultCount = 0;
                                }
                                readerOrphanCheck.Close();
                                readerOrphanCheck = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,nproj,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.anoml,Orphans");
                }
            }

            // Closes the phase opened at the start of the method; it runs on every path, including
            // when anoml does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
