/*
 * Checks the ndetl table of a FoxPro company database for bad data and reports each finding
 * through HealthCheckerFeedback. It reads the table's field names once, and only the fields that
 * actually exist are checked. A single record-by-record pass probes numeric fields for values that
 * cannot be read, flags very old dates, and tests required fields for blanks and numeric fields
 * for out-of-range values. Separate SQL queries then look for duplicate ids and for orphaned
 * references to njob, nproj, nhead and nacnt. Which checks run depends on DoCheckRule and
 * IsPreMigrationHealthCheck, and the phase is opened and closed on the feedback object around all
 * of them.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
         /// <summary>
         /// Runs every ndetl check in a fixed order: the invalid-value scan, then duplicates, then
         /// orphans. All findings go to HealthCheckerFeedback rather than being returned. The
         /// CoreHealthChecker members it relies on are Database, DoCheckRule,
         /// IsPreMigrationHealthCheck and VariantBlankDate. If the table is missing, the method
         /// only opens and closes the phase. LogPhaseEnd at the bottom therefore runs whether or
         /// not any check did.
         /// </summary>
         private void ValidateTable_ndetl()
        {
            // Opens the phase before the existence test, so a missing table still produces a start
            // and end pair in the feedback log.
            HealthCheckerFeedback.LogPhaseStart("Table ndetl", "ndetl", "Pre-Journals");
            if (Database.DoesTableExist("ndetl"))
            {
                // Each later check is guarded by a lookup in this array, so a field the table
                // lacks is skipped instead of making a column lookup fail at read time.
                string[] allFieldNames = Database.GetAllFieldNames("ndetl");

                // Holds the numeric fields whose values are read once per record only to find
                // values the provider cannot convert. The actual limits for these fields are
                // tested later, inside the blank-check switch.
                List<string> rangeCheckFields = new List<string>();
                // Each pair holds the reader ordinal first and the field name second, so values
                // can be read by position inside the loop without a name lookup on every record.
                List<KeyValuePair<int, string>> dateCheckFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list is filled without any DoCheckRule test.
                // Each case in the switch further down applies its own rule type, which may be
                // BlankCheck, NegativeRangeCheck or PositiveRangeCheck.
                List<KeyValuePair<int, string>> blankCheckFields = new List<KeyValuePair<int, string>>();

                // The same RangeCheck test is repeated for each field, so if the rule is off, the
                // list stays empty and no value is probed for readability.
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("id")) rangeCheckFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_dramnt")) rangeCheckFields.Add("nd_dramnt");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_cramnt")) rangeCheckFields.Add("nd_cramnt");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_recno")) rangeCheckFields.Add("nd_recno");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_vatval")) rangeCheckFields.Add("nd_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_fvalue")) rangeCheckFields.Add("nd_fvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_fcrate")) rangeCheckFields.Add("nd_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_fcdec")) rangeCheckFields.Add("nd_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_tfvalue")) rangeCheckFields.Add("nd_tfvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_tfcrate")) rangeCheckFields.Add("nd_tfcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && allFieldNames.Contains("nd_tfcdec")) rangeCheckFields.Add("nd_tfcdec");

                // The ordinal is the field's index plus one, because the reader query below puts
                // RecNo() as its first column. For example, if datecreated is at index 3 in
                // allFieldNames, it is read at reader ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && allFieldNames.Contains("datecreated")) dateCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && allFieldNames.Contains("datemodified")) dateCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && allFieldNames.Contains("nd_taxdate")) dateCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_taxdate") + 1, "nd_taxdate"));

                // The order here sets the order in which blank and range findings for a record are
                // logged. The case labels in the switch must match these names exactly, or a field
                // is silently never checked.
                if (allFieldNames.Contains("id")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("nd_ref")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_ref") + 1, "nd_ref"));
                if (allFieldNames.Contains("nd_account")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_account") + 1, "nd_account"));
                if (allFieldNames.Contains("nd_dramnt")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_dramnt") + 1, "nd_dramnt"));
                if (allFieldNames.Contains("nd_cramnt")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_cramnt") + 1, "nd_cramnt"));
                if (allFieldNames.Contains("nd_recno")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_recno") + 1, "nd_recno"));
                if (allFieldNames.Contains("nd_vatval")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_vatval") + 1, "nd_vatval"));
                if (allFieldNames.Contains("nd_fvalue")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_fvalue") + 1, "nd_fvalue"));
                if (allFieldNames.Contains("nd_fcrate")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_fcrate") + 1, "nd_fcrate"));
                if (allFieldNames.Contains("nd_fcdec")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_fcdec") + 1, "nd_fcdec"));
                if (allFieldNames.Contains("nd_tfvalue")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_tfvalue") + 1, "nd_tfvalue"));
                if (allFieldNames.Contains("nd_tfcrate")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_tfcrate") + 1, "nd_tfcrate"));
                if (allFieldNames.Contains("nd_tfcdec")) blankCheckFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nd_tfcdec") + 1, "nd_tfcdec"));

                // Because blankCheckFields is filled whenever any listed field exists, this scan
                // runs on almost any ndetl table, even if every rule type is switched off. In that
                // case it reads every record without reporting anything.
                if (rangeCheckFields.Count > 0 || dateCheckFields.Count > 0 || blankCheckFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key passed here must match the one given to LogEndTime below so that the
                    // timing for the invalid-value scan is paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,Summary,Invalid values");

                    // Selects every row with its record number in front. The +1 ordinals above
                    // depend on recno being column 0, so a change to this column list would shift
                    // every positional read.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ndetl", "ndetl");

                    // A null reader skips the scan, but LogEndTime still runs, so the timing entry
                    // stays balanced.
                    if (dataReader != null)
                    {
                        // Counts range-field reads, not records. With all 11 range fields present,
                        // 100000 reads means about 9091 records per batch message.
                        int rows = 0;
                        // Passed to the logging calls and cleared after the first logged finding.
                        // Only the first blank or range finding in the whole scan gets true.
                        bool isFirstError = true;
                        int batches = 0;
                        string value = string.Empty;

                        // Cancellation is checked before each record, so a cancel stops the scan
                        // between records and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Rebuilt for every record. A field that fails to read in this record
                            // is skipped by the blank checks for this record only, and is tried
                            // again on the next one.
                            List<string> ignoreCheckFields = new List<string>();

                            foreach (string checkField in rangeCheckFields)
                            {
                                try
                                {
                                    // The string value is discarded. The read only serves to make
                                    // the provider convert the field, which is where oversized
                                    // decimal, currency or memo values throw.
                                    value = dataReader[checkField].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // This tends to happen when the value strored in memo, currency or decimal fields is too large
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Cannot read value from 'ndetl." + checkField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Cannot read value from 'ndetl." + checkField + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);

                                    // Only InvalidOperationException adds the field to the ignore
                                    // list. A field that fails with any other exception is still
                                    // passed through its blank and range checks below, which may
                                    // read it again.
                                    ignoreCheckFields.Add(checkField);
                                    isFirstError = false;
                                }
                                catch (System.Exception ex)
                                {
                                    // A general failure is reported with the exception message,
                                    // but the field is not added to ignoreCheckFields, so its
                                    // later checks still run.
                                    HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Cannot read value from 'ndetl." + checkField + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);
                                    isFirstError = false;
                                }

                                rows += 1;

                                // Batch progress counts up from 1. The counter resets to 0, so the
                                // next message comes after another 100000 reads.
                                if (rows == 100000)
                                {
                                    batches += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batches));
                                    rows = 0;
                                }
                            }

                            // These checks run only if DateCheck was on when the list was built,
                            // and they do not consult ignoreCheckFields.
                            foreach (KeyValuePair<int, string> checkField in dateCheckFields)
                            {
                                if (!dataReader.IsDBNull(checkField.Key) && dataReader.GetDateTime(checkField.Key).Year < 1899) // Do this check to speed up processing by not evaulationg the date string on dates that are fine.
                                {
                                    // Dates before 1753 are errors, and dates from 1753 to 1898
                                    // are warnings. For example, 15/06/1700 is an error,
                                    // 01/01/1850 is a warning, and 01/01/1899 passes the outer
                                    // test untouched.
                                    DateTime fieldValue = dataReader.GetDateTime(checkField.Key);
                                    if (fieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + checkField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + checkField.Value + "'. Very old date encountered.", "id", "Unique ID", true); // We do not want to report a warning and an error for the same field, so we do not report a warning for dates that do not meet their critical level                                    
                                }
                            }

                            // The draft flag is taken from the string form of state, so a value
                            // that reads as "2" marks the record as draft. For draft records,
                            // blank-field findings are logged as warnings instead of errors. Range
                            // findings are not affected.
                            bool isDraft = allFieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> checkField in blankCheckFields)
                            {
                                // Skips fields whose value could not be read in the range-probe
                                // loop for this record, so the reader is not asked again for a
                                // value already known to throw.
                                if (!ignoreCheckFields.Contains(checkField.Value))
                                {
                                    switch (checkField.Value)
                                    {
                                        // Each case handles one field name. Fields in
                                        // blankCheckFields without a matching case would fall
                                        // through the switch with no check.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                            {
                                                // The && binds tighter than ||, so a null id is
                                                // always flagged, but a zero id is flagged only when
                                                // this is not a pre-migration check.
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetDecimalSafe(checkField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Warning versus error depends only on isDraft.
                                                    // Either way isFirstError is cleared so that later
                                                    // findings are not marked as first.
                                                    if (isDraft) HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, "Field 'ndetl.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Field 'ndetl.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a database null.
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetDateTime(checkField.Key) == VariantBlankDate)
                                                {
                                                    if (isDraft) HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, "Field 'ndetl.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Field 'ndetl.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                            {
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetDateTime(checkField.Key) == VariantBlankDate)
                                                {
                                                    if (isDraft) HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, "Field 'ndetl.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Field 'ndetl.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        // For state, either null or a value of 0 read through
                                        // GetInt16Safe counts as empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                            {
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetInt16Safe(checkField.Key) == 0)
                                                {
                                                    if (isDraft) HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, "Field 'ndetl.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Field 'ndetl.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nd_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                            {
                                                // For nd_ref, a null or an empty string counts as
                                                // empty.
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetStringSafe(checkField.Key) == "")
                                                {
                                                    if (isDraft) HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, "Field 'ndetl.nd_ref' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Field 'ndetl.nd_ref' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nd_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankCheck))
                                            {
                                                if (dataReader.IsDBNull(checkField.Key) || dataReader.GetStringSafe(checkField.Key) == "")
                                                {
                                                    if (isDraft) HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, "Field 'ndetl.nd_account' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Field 'ndetl.nd_account' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        // The amount fields do not test for blanks. Their case
                                        // only applies the NegativeRangeCheck and
                                        // PositiveRangeCheck limits, each gated separately, so one
                                        // can run without the other.
                                        case "nd_dramnt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    // The value is read once for the zero test and the
                                                    // log message. The bound itself is tested through
                                                    // FieldValueIsLess on the same ordinal.
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = -99999999999.00M;
                                                    // A zero value skips the bound test. For nd_dramnt,
                                                    // -100000000000 is below -99999999999 and gives a
                                                    // warning, while 500 gives nothing.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_dramnt' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            // The upper limit of 999999999999 is ten times the
                                            // size of the lower limit. The words "expected" and
                                            // LogTableWarning mean these amount limits produce
                                            // warnings only.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 999999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_dramnt' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nd_cramnt uses the same warning-level limits as
                                        // nd_dramnt, from -99999999999 to 999999999999.
                                        case "nd_cramnt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = -99999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_cramnt' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 999999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_cramnt' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nd_recno bounds are reported as errors ("allowed"),
                                        // unlike the amount fields. A value of 10000000 is over
                                        // 9999999 and is logged as an error.
                                        case "nd_recno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = -999999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_recno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 9999999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_recno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nd_vatval uses the same warning-level limits as
                                        // nd_dramnt, from -99999999999 to 999999999999.
                                        case "nd_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = -99999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_vatval' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 999999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_vatval' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nd_fvalue limits are wider, from -999999999999 to
                                        // 9999999999999, and breaches are errors.
                                        case "nd_fvalue":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = -999999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_fvalue' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 9999999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_fvalue' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nd_fcrate limits run from -9999999999 to 99999999999,
                                        // and breaches are warnings.
                                        case "nd_fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = -9999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 99999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nd_fcdec must lie between 0 and 9. With the zero skip,
                                        // -1 fails the lower test and 10 fails the upper test, and
                                        // both are logged as errors.
                                        case "nd_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = 0;
                                                    // With a minimum of 0, the fieldValue != 0 guard
                                                    // excludes nothing that could fail, because only
                                                    // negative values are less than 0.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 9;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nd_tfvalue uses the same error-level limits as
                                        // nd_fvalue, from -999999999999 to 9999999999999.
                                        case "nd_tfvalue":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = -999999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_tfvalue' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 9999999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_tfvalue' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nd_tfcrate uses the same warning-level limits as
                                        // nd_fcrate, from -9999999999 to 99999999999.
                                        case "nd_tfcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = -9999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_tfcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 99999999999.00M;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetl", dataReader, String.Format("Field 'ndetl.nd_tfcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nd_tfcdec uses the same error-level limits as nd_fcdec,
                                        // from 0 to 9.
                                        case "nd_tfcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal minValue = 0;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(checkField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_tfcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.PositiveRangeCheck))
                                            {
                                                if (!dataReader.IsDBNull(checkField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(checkField.Key);
                                                    decimal maxValue = 9;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(checkField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetl", dataReader, String.Format("Field 'ndetl.nd_tfcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing here, and not only at the end of the method, releases the table
                        // before the duplicate and orphan queries open their own readers on it.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,Summary,Invalid values");
                }

                // The duplicate and orphan sections run even if the invalid-value scan stopped
                // because of a cancel. Each one tests ProcessCancelled only before it starts its
                // query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicationCheck))
                {
                    // The timing entry opens before the cancel and pre-migration tests, so it is
                    // logged even when no duplicate query runs.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,Summary,Duplicates");

                    // Duplicate checks
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id value that occurs more than once, so the number
                        // of duplicate records per id is not reported, only the id.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM ndetl GROUP BY id HAVING count(*) > 1", "ndetl");

                        if (dataReader != null)
                        {
                            int rows = 0;

                            // This loop does not check for cancellation, so once the query has
                            // returned, every duplicate row is logged.
                            while (dataReader.Read())
                            {
                                // The first-error flag is true only while rows is 0. That is the
                                // first row, and again after every 100000 rows, because the
                                // counter resets.
                                HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rows == 0);

                                rows += 1;

                                // Resetting at 100000 means the 100001st duplicate is again logged
                                // with the first-error flag set.
                                if (rows == 100000)
                                    rows = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,Summary,Duplicates");
                }

                // Each orphan check below runs only if the ndetl field it uses exists, and only if
                // the parent table has the key field it joins on.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedCheck))
                {
                    // Relationship / foreign key checks
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("nd_job"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,njob,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Fetches the parent table's field names so that the join is attempted
                        // only when njob has no_job. If it does not, the check is skipped, but its
                        // timing entry is still closed.
                        string[] jobFieldNames = Database.GetAllFieldNames("njob", "ndetl");

                        if (jobFieldNames.Contains("no_job"))
                        {
                            // The left outer join keeps every ndetl row. Rows whose parent key
                            // comes back null have no match in njob. Rows with a blank nd_job are
                            // left out, so an empty reference is not reported as an orphan.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ndetl child LEFT OUTER JOIN njob parent on child.nd_job == parent.no_job where IsNull(parent.no_job) and (child.nd_job != \"\") ", "ndetl");

                            if (dataReader != null)
                            {
                                int rows = 0;

                                while (dataReader.Read())
                                {
                                    // The reported key is the child's nd_job value, formatted with
                                    // ToKeyDisplayText. As with duplicates, only the first row of
                                    // each 100000 carries the first-error flag.
                                    HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Referential integrity issue. No matching record can be found in 'njob' for foreign key '" + dataReader["nd_job"].ToKeyDisplayText() + "'", "id", "Id", rows == 0);

                                    rows += 1;

                                    if (rows == 100000)
                                        rows = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,njob,Orphans");
                    }

                    // Same pattern as the njob check, matching nd_project against nproj.nr_project
                    // and ignoring blank references.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("nd_project"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,nproj,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The check needs nproj to have nr_project. If it does not, the check is
                        // skipped and only its start and end times are logged.
                        string[] projectFieldNames = Database.GetAllFieldNames("nproj", "ndetl");

                        if (projectFieldNames.Contains("nr_project"))
                        {
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ndetl child LEFT OUTER JOIN nproj parent on child.nd_project == parent.nr_project where IsNull(parent.nr_project) and (child.nd_project != \"\") ", "ndetl");

                            if (dataReader != null)
                            {
                                int rows = 0;

                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Referential integrity issue. No matching record can be found in 'nproj' for foreign key '" + dataReader["nd_project"].ToKeyDisplayText() + "'", "id", "Id", rows == 0);

                                    rows += 1;

                                    if (rows == 100000)
                                        rows = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,nproj,Orphans");
                    }

                    // Matches nd_ref against nhead.nh_ref, and only non-blank nd_ref values can be
                    // reported.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("nd_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,nhead,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The check needs nhead to have nh_ref. If it does not, the check is
                        // skipped and only its timing entries are logged.
                        string[] headerFieldNames = Database.GetAllFieldNames("nhead", "ndetl");

                        if (headerFieldNames.Contains("nh_ref"))
                        {
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ndetl child LEFT OUTER JOIN nhead parent on child.nd_ref == parent.nh_ref where IsNull(parent.nh_ref) and (child.nd_ref != \"\") ", "ndetl");

                            if (dataReader != null)
                            {
                                int rows = 0;

                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Referential integrity issue. No matching record can be found in 'nhead' for foreign key '" + dataReader["nd_ref"].ToKeyDisplayText() + "'", "id", "Id", rows == 0);

                                    rows += 1;

                                    if (rows == 100000)
                                        rows = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,nhead,Orphans");
                    }

                    // nd_account holds two key parts that are matched against the two-field key in
                    // nacnt, so both parent fields must exist before the query runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("nd_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ndetl,nacnt,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] nominalFieldNames = Database.GetAllFieldNames("nacnt", "ndetl");

                        // Both na_acnt and na_cntr are required, because the join compares each
                        // substring with one of them.
                        if (nominalFieldNames.Contains("na_acnt") && nominalFieldNames.Contains("na_cntr"))
                        {
                            // Substr is 1-based. Characters 1 to 8 are compared with na_acnt and
                            // characters 10 to 13 with na_cntr, and character 9 is not compared. A
                            // row is reported if the lookup finds no parent and either part is
                            // non-blank.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ndetl child LEFT OUTER JOIN nacnt parent on Substr(child.nd_account, 1, 8) == parent.na_acnt and Substr(child.nd_account, 10, 4) == parent.na_cntr where IsNull(parent.na_acnt) and (Substr(child.nd_account, 1, 8) != \"\" or Substr(child.nd_account, 10, 4) != \"\") ", "ndetl");

                            if (dataReader != null)
                            {
                                int rows = 0;

                                while (dataReader.Read())
                                {
                                    // Mirrors the SQL split in zero-based C#, taking Substring(0,
                                    // 8) and Substring(9, 4). PadRight(255) makes both Substring
                                    // calls stay in range for short values. For example, "ABCDEFGH
                                    // IJKL" is shown as ABCDEFGH|IJKL, with each part passed
                                    // through ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("ndetl", dataReader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + dataReader["nd_account"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|" + dataReader["nd_account"].ToString().PadRight(255).Substring(9, 4).ToKeyDisplayText() + "'", "id", "Id", rows == 0);

                                    rows += 1;

                                    if (rows == 100000)
                                        rows = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,nacnt,Orphans");
                    }

                    // Closes a summary timing entry for the orphan checks as a whole. This happens
                    // even when none of the four checks ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndetl,Orphans");
                }
            }

            // Runs on every path, including when the ndetl table does not exist, and pairs with
            // the LogPhaseStart call at the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
