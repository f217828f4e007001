/*
 * Scans the seqnotif table for values the provider cannot read, dates that are too old, required
 * fields left empty, numbers outside set ranges and unknown codes, then looks for repeated id
 * values, reporting each finding through HealthCheckerFeedback. ValidateTable_seqnotif first reads
 * the table's field names and sorts each existing field into lists according to which rules
 * DoCheckRule enables. A single forward pass over a data reader then applies the read, date and
 * per-field checks to every row. The showErrorSample flag is shared across that whole pass, so
 * after the first read, empty-value or range problem is logged, later such messages pass false. A
 * grouped query for duplicates runs afterwards, and LogPhaseStart and LogPhaseEnd bracket
 * everything, even when the table is absent.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// Runs the enabled checks on seqnotif in a fixed order: the invalid-values scan first,
        /// then the duplicate query. It returns nothing, and its only results are feedback log
        /// entries. Setting HealthCheckerFeedback.Result.ProcessCancelled stops the row scan
        /// between rows and skips the duplicate query. The timing and phase-end calls still run, so
        /// the log stays balanced.
        /// </summary>
        private void ValidateTable_seqnotif()
        {
            // This call pairs with LogPhaseEnd at the end of the method. That call runs whether or
            // not the table exists, so the two always match.
            HealthCheckerFeedback.LogPhaseStart("Table seqnotif", "seqnotif", "Notification");


            // If the table is missing, every check is skipped and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("seqnotif"))
            {

                // A field name absent from this list is never checked. Names found here are later
                // turned into positions with GetArrayIndex.
                var Fields = Database.GetAllFieldNames("seqnotif", "");


                // These fields are read as text only to see whether the provider can read them at
                // all. Each entry needs both the Length rule enabled and the field present in the
                // table.
                var validationFieldsLength = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Length) && Fields.Contains("id")) validationFieldsLength.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Length) && Fields.Contains("mh_repeat")) validationFieldsLength.Add("mh_repeat");
                if (DoCheckRule(HealthCheckerRuleTypes.Length) && Fields.Contains("mh_recur")) validationFieldsLength.Add("mh_recur");
                if (DoCheckRule(HealthCheckerRuleTypes.Length) && Fields.Contains("mh_lockout")) validationFieldsLength.Add("mh_lockout");
                if (DoCheckRule(HealthCheckerRuleTypes.Length) && Fields.Contains("mh_shtime")) validationFieldsLength.Add("mh_shtime");

                // Holds date fields paired with the reader ordinal used to read them. The +1
                // matches the scan query, which selects recno ahead of all table columns, so a
                // field at index 2 in Fields is read at reader ordinal 3.
                var validationFieldsDate = new List<KeyValuePair<int, string>>();
                // Only these four fields get the year checks, and each needs the Date rule
                // enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && Fields.Contains("datecreated")) validationFieldsDate.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && Fields.Contains("datemodified")) validationFieldsDate.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && Fields.Contains("mh_stdate")) validationFieldsDate.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("mh_stdate") + 1, "mh_stdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && Fields.Contains("mh_lupdate")) validationFieldsDate.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("mh_lupdate") + 1, "mh_lupdate"));

                // Lists every field that can get an empty-value or range check, using the same +1
                // ordinal offset. Entries are added regardless of rules, because each rule is
                // tested later, per field and per row.
                var lstAllFieldIndexes = new List<KeyValuePair<int, string>>();
                if (Fields.Contains("id")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("id") + 1, "id"));
                if (Fields.Contains("datecreated")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (Fields.Contains("datemodified")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (Fields.Contains("state")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("state") + 1, "state"));
                if (Fields.Contains("mh_repeat")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("mh_repeat") + 1, "mh_repeat"));
                if (Fields.Contains("mh_recur")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("mh_recur") + 1, "mh_recur"));
                if (Fields.Contains("mh_lockout")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("mh_lockout") + 1, "mh_lockout"));
                if (Fields.Contains("mh_shunit")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("mh_shunit") + 1, "mh_shunit"));
                if (Fields.Contains("mh_shtime")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("mh_shtime") + 1, "mh_shtime"));
                if (Fields.Contains("mh_lckunit")) lstAllFieldIndexes.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("mh_lckunit") + 1, "mh_lckunit"));

                // Because the third list ignores rules, the scan runs whenever any of the listed
                // fields exists, even if every rule is disabled.
                if (validationFieldsLength.Count > 0 || validationFieldsDate.Count > 0 ||
                    lstAllFieldIndexes.Count > 0)
                {
                    // This is progress text only; the batch messages inside the loop continue this
                    // phase.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key must match the LogEndTime call after the scan so the
                    // duration is paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqnotif,Summary,Invalid values");

                    // RecNo() puts each row's record number in the first column, ahead of the
                    // table's own columns, which is why every stored ordinal is shifted by one. If
                    // the reader is null, the scan is skipped but the end time is still logged.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqnotif", "seqnotif", "");

                    if (reader != null)
                    {
                        // count tallies field reads for progress messages, and batchNumber counts
                        // the blocks completed. fieldValue only receives the trial read and is
                        // never used afterwards.
                        var count = 0;
                        // Starts true for the first reported problem and, once cleared, stays
                        // false for the rest of the scan.
                        var showErrorSample = true;
                        var batchNumber = 0;
                        var fieldValue = string.Empty;
                        // Cancellation is tested before each Read, so it takes effect between rows
                        // and the reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for each row. A field named here is skipped by the
                            // empty-value and range checks for this row only.
                            var validFields = new List<string>();

                            #region Character field read validation for invalid data

                            foreach (var field in validationFieldsLength)
                            {
                                try
                                {
                                    // ToString makes the provider convert the stored value. The
                                    // text itself is discarded; only whether the conversion throws
                                    // matters.
                                    fieldValue = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // If the provider cannot convert a decimal, the message points
                                    // to a value too large for the field. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                            $"Cannot read value from 'seqnotif.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", showErrorSample);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                            $"Cannot read value from 'seqnotif.{field}'. Reason: {ex.Message}.", "id",
                                            "Id", showErrorSample);

                                    // Only this catch adds the field to validFields, so the
                                    // per-field checks below leave it alone for this row.
                                    validFields.Add(field);
                                    showErrorSample = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message. The field is
                                    // not added to validFields, so it stays eligible for the
                                    // per-field checks below.
                                    HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                        $"Cannot read value from 'seqnotif.{field}'. Reason: {ex.Message}.", "id",
                                        "Id", showErrorSample);
                                    showErrorSample = false;
                                }

                                // count grows once per length-checked field read, not once per
                                // row. With all five such fields present, a batch message appears
                                // every 20,000 rows; with none present, no batch messages appear
                                // at all.
                                count++;
                                // count is reset to zero after each message, so each message marks
                                // a further 100,000 reads.
                                if (count == 100000)
                                {
                                    batchNumber ++;
                                    // The first message reports batch 1, after 100,000 reads, so
                                    // the number counts blocks completed, not rows.
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
                                    count = 0;
                                }
                            }

                            #endregion

                            #region Date field validation

                            foreach (var f in validationFieldsDate)
                            {
                                // IsDBNull is tested first, so GetDateTime is never called on a
                                // null. Dates from 1899 onward pass untouched.
                                if (!reader.IsDBNull(f.Key) && reader.GetDateTime(f.Key).Year < 1899)
                                {
                                    var date = reader.GetDateTime(f.Key);

                                    // There are two thresholds. A date before 1753 is an error,
                                    // and one from 1753 to 1898 is a warning: 15/06/1600 is an
                                    // error, 15/06/1850 a warning and 01/01/1899 nothing. These
                                    // calls always pass true for the sample flag and do not clear
                                    // showErrorSample.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                            $"Invalid date '{date:dd/MM/yyyy}' in field '{f.Value}'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader,
                                            $"Suspect date '{date:dd/MM/yyyy}' in field '{f.Value}'. Very old date encountered.",
                                            "id", "Unique ID", true);
                                }
                            }

                            // Read once per row, after the read and date checks, and used only to
                            // turn empty-value errors into warnings. It is false when the table
                            // has no state field, so a missing column is never read by name. The
                            // value is compared as text against "2".
                            var isBatchVoided = Fields.Contains("state") && reader["state"].ToString() == "2";

                            #endregion

                            #region Standard invalid data check

                            foreach (var field in lstAllFieldIndexes)
                            {
                                // Fields whose trial read failed with InvalidOperationException on
                                // this row are skipped here.
                                if (!validFields.Contains(field.Value))
                                {
                                    #region Field value specific validation check for no value

                                    // This switch covers only the four required fields. Any other
                                    // field matches no case and goes straight on to the range
                                    // switch.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForNoValue))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // flagged, while a zero id is flagged only when
                                                // IsPreMigrationHealthCheck is false.
                                                if (reader.IsDBNull(field.Key) || reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // The same message is logged as a warning on rows
                                                    // whose state is 2 and as an error otherwise.
                                                    if (isBatchVoided)
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader,
                                                            "Field 'seqnotif.id' value is empty but should have a value",
                                                            "id", "Id", showErrorSample);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            "Field 'seqnotif.id' value is empty but should have a value",
                                                            "id", "Id", showErrorSample);
                                                    // Cleared after the first empty-value report, so
                                                    // later read, empty-value and range messages in this
                                                    // scan pass false.
                                                    showErrorSample = false;
                                                }
                                            }

                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForNoValue))
                                            {
                                                // Empty means null or equal to VariantBlankDate. The
                                                // datemodified case below uses the same test.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isBatchVoided)
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader,
                                                            "Field 'seqnotif.datecreated' value is empty but should have a value",
                                                            "id", "Id", showErrorSample);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            "Field 'seqnotif.datecreated' value is empty but should have a value",
                                                            "id", "Id", showErrorSample);
                                                    showErrorSample = false;
                                                }
                                            }

                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForNoValue))
                                            {
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isBatchVoided)
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader,
                                                            "Field 'seqnotif.datemodified' value is empty but should have a value",
                                                            "id", "Id", showErrorSample);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            "Field 'seqnotif.datemodified' value is empty but should have a value",
                                                            "id", "Id", showErrorSample);
                                                    showErrorSample = false;
                                                }
                                            }

                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForNoValue))
                                            {
                                                // A state of zero counts as empty, so such rows are
                                                // reported as errors. State 2 is nonzero and so
                                                // passes this test.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isBatchVoided)
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader,
                                                            "Field 'seqnotif.state' value is empty but should have a value",
                                                            "id", "Id", showErrorSample);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            "Field 'seqnotif.state' value is empty but should have a value",
                                                            "id", "Id", showErrorSample);
                                                    showErrorSample = false;
                                                }
                                            }

                                            break;
                                    }

                                    #endregion

                                    #region Field value specific validation checks for value ranges

                                    // Each test inside a case has its own rule type, so a single
                                    // value can produce several messages.
                                    switch (field.Value)
                                    {
                                        case "mh_repeat":
                                            // Each rule block reads the value again with
                                            // GetDecimalSafe, so the blocks stay independent when
                                            // only some rules are enabled.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForUnrecognizedField))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetDecimalSafe(field.Key);

                                                    // Codes outside 1 to 4 get a warning. Together with
                                                    // the bound checks below: 7 gets only this warning,
                                                    // 12 gets this warning and the maximum error, -1
                                                    // gets this warning and the minimum error, and 0
                                                    // gets only this warning.
                                                    if (val != 1m && val != 2m && val != 3m && val != 4m)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader,
                                                            $"Unrecognized code '{val.ToKeyDisplayText()}' in field 'seqnotif.{field.Value}'. Recognized codes are '1, 2, 3, 4'",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            // Null is exempt from the minimum test through the
                                            // IsDBNull guard, and zero through the val != 0
                                            // condition.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForInvalidValueAs_Negative))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetDecimalSafe(field.Key);
                                                    var minval = Convert.ToDecimal(0);

                                                    // The comparison itself is made by FieldValueIsLess
                                                    // on the column at this ordinal. With a minimum of
                                                    // 0, a negative value is an error.
                                                    if (val != 0 &&
                                                        reader.FieldValueIsLess(field.Key, minval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            $"Field 'seqnotif.{field.Value}' value '{val}' is less than the allowed minimum value '{"0"}' that should be stored in the database field",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForInvalidValueAs_Max))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetDecimalSafe(field.Key);
                                                    // Values above 9 are an error. Values from 5 to 9
                                                    // pass this test, though they already drew the
                                                    // unrecognized-code warning.
                                                    var maxval = Convert.ToDecimal(9);

                                                    if (val != 0 &&
                                                        reader.FieldValueIsGreater(field.Key, maxval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            $"Field 'seqnotif.{field.Value}' value '{val}' is greater than the allowed maximum value '{"9"}' that should be stored in the database field",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "mh_recur":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForInvalidValueAs_Negative))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetDecimalSafe(field.Key);
                                                    // mh_recur is bounded by -99 and 999, so -150 is an
                                                    // error, 500 passes and 1500 is an error.
                                                    var minval = Convert.ToDecimal(-99);

                                                    if (val != 0 &&
                                                        reader.FieldValueIsLess(field.Key, minval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            $"Field 'seqnotif.{field.Value}' value '{val}' is less than the allowed minimum value '{"-99"}' that should be stored in the database field",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            // As in the other cases, a zero value is never
                                            // compared against the maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForInvalidValueAs_Max))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetDecimalSafe(field.Key);
                                                    var maxval = Convert.ToDecimal(999);

                                                    if (val != 0 &&
                                                        reader.FieldValueIsGreater(field.Key, maxval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            $"Field 'seqnotif.{field.Value}' value '{val}' is greater than the allowed maximum value '{"999"}' that should be stored in the database field",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "mh_lockout":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForInvalidValueAs_Negative))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetDecimalSafe(field.Key);
                                                    // mh_lockout has a wider range, -999 to 9999, than
                                                    // mh_recur and mh_shtime.
                                                    var minval = Convert.ToDecimal(-999);

                                                    if (val != 0 &&
                                                        reader.FieldValueIsLess(field.Key, minval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            $"Field 'seqnotif.{field.Value}' value '{val}' is less than the allowed minimum value '{"-999"}' that should be stored in the database field",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForInvalidValueAs_Max))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetDecimalSafe(field.Key);
                                                    var maxval = Convert.ToDecimal(9999);

                                                    if (val != 0 &&
                                                        reader.FieldValueIsGreater(field.Key, maxval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            $"Field 'seqnotif.{field.Value}' value '{val}' is greater than the allowed maximum value '{"9999"}' that should be stored in the database field",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "mh_shunit":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForUnrecognizedField))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    // Read as a string. Unlike mh_lckunit, an empty
                                                    // string is not an accepted code here, so an empty
                                                    // value from GetStringSafe gets the warning, while
                                                    // null is skipped.
                                                    var val = reader.GetStringSafe(field.Key);

                                                    if (val != "D" && val != "H" && val != "M")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader,
                                                            $"Unrecognized code '{val.ToKeyDisplayText()}' in field 'seqnotif.{field.Value}'. Recognized codes are 'D, H, M'",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "mh_shtime":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForInvalidValueAs_Negative))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetDecimalSafe(field.Key);
                                                    // mh_shtime uses the same bounds as mh_recur, -99
                                                    // and 999.
                                                    var minval = Convert.ToDecimal(-99);

                                                    if (val != 0 &&
                                                        reader.FieldValueIsLess(field.Key, minval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            $"Field 'seqnotif.{field.Value}' value '{val}' is less than the allowed minimum value '{"-99"}' that should be stored in the database field",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForInvalidValueAs_Max))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetDecimalSafe(field.Key);
                                                    var maxval = Convert.ToDecimal(999);

                                                    if (val != 0 &&
                                                        reader.FieldValueIsGreater(field.Key, maxval))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                                            $"Field 'seqnotif.{field.Value}' value '{val}' is greater than the allowed maximum value '{"999"}' that should be stored in the database field",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "mh_lckunit":
                                            // No bound checks apply to this field, only the code
                                            // check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidationForUnrecognizedField))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var val = reader.GetStringSafe(field.Key);

                                                    // Here an empty string is an accepted code, shown as
                                                    // [Empty] in the message. Any other value besides D,
                                                    // H or M, including lowercase letters, gets a
                                                    // warning, because string inequality is
                                                    // case-sensitive.
                                                    if (val != "" && val != "D" && val != "H" && val != "M")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqnotif", reader,
                                                            $"Unrecognized code '{val.ToKeyDisplayText()}' in field 'seqnotif.{field.Value}'. Recognized codes are '[Empty], D, H, M'",
                                                            "id", "Id", showErrorSample);
                                                        showErrorSample = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }

                                    #endregion
                                }
                            }

                            #endregion
                        }

                        // The reader is closed after the loop, whether the loop ended at the last
                        // row or by cancellation.
                        reader.Close();
                        reader = null;
                    }

                    // Logged even when the reader was null, so the timing started before the scan
                    // is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqnotif,Summary,Invalid values");
                }


                #region Duplicate Rows Check

                // The duplicate timing is logged whenever the Duplicates rule is on, even if the
                // conditions below skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqnotif,Summary,Duplicates");

                    // The query is skipped on cancellation, during a pre-migration check, or when
                    // the table has no id field.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && Fields.Contains("id"))
                    {
                        #region Check fields: id

                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each row returned is one id value that appears more than once, together
                        // with its count.
                        var query =
                            "SELECT id, count(*) FROM seqnotif GROUP BY id HAVING count(*) > 1";

                        var reader = Database.GetDataReader(query, "seqnotif", "");

                        if (reader != null)
                        {
                            var count = 0;

                            while (reader.Read())
                            {
                                // count == 0 asks for a sample on the first duplicate and again
                                // after each reset, that is on rows 1, 100,001, 200,001 and so on.
                                HealthCheckerFeedback.LogTableError("seqnotif", reader,
                                    $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.",
                                    "id", "Id", count == 0);

                                count++;

                                // Unlike the scan, this reset logs no progress message; it only
                                // turns the sample request back on for the next row.
                                if (count == 100000)
                                    count = 0;
                            }

                            // Closed only after every group has been read, since cancellation is
                            // not checked inside this loop.
                            reader.Close();
                            reader = null;
                        }

                        #endregion

                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqnotif,Summary,Duplicates");
                }

                #endregion
            }

            // Pairs with LogPhaseStart and runs whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();

        }
    }
}
