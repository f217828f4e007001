/*
 * Validates the jccost table of a FoxPro company database and reports each problem through
 * HealthCheckerFeedback as an error or a warning. When the table exists, ValidateTable_jccost
 * reads its field names once. It builds three lists of columns to check, based on which rules
 * DoCheckRule enables and which fields are present, then streams every row through one reader to
 * check readability, very old dates, empty required values and numeric ranges. It then runs
 * grouped SQL queries for duplicate jo_ccode/jo_rate pairs and duplicate ids, and a left outer
 * join against jccode for cost codes with no parent row. Each stage is wrapped in start and end
 * timing calls with matching keys, and the cancellation flag in HealthCheckerFeedback.Result is
 * consulted before each stage and before every row of the main scan.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every jccost check within one logged phase. LogPhaseStart here is paired with the
        /// LogPhaseEnd at the bottom on every path, so a missing table produces an empty phase
        /// rather than an exception.
        /// </summary>
        private void ValidateTable_jccost()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jccost", "jccost", "Cost Code Rates");

            // All checks sit inside this test; when the table is absent nothing is read and
            // control falls straight through to LogPhaseEnd.
            if (Database.DoesTableExist("jccost"))
            {
                // fieldNames is the single record of which columns exist. Every later check tests
                // Contains before touching a column, so a table lacking, say, jo_ohperc simply
                // skips that column's checks instead of failing on an unknown name.
                string[] fieldNames = Database.GetAllFieldNames("jccost");

                // Columns listed here are read once per row only to detect values the provider
                // cannot read at all. A failure is recorded so the value checks below skip that
                // column for the same row. The list stays empty when the SetToDefaultValue rule is
                // off.
                List<string> nonNullableFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.SetToDefaultValue) && fieldNames.Contains("id")) nonNullableFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.SetToDefaultValue) && fieldNames.Contains("jo_rate")) nonNullableFieldNames.Add("jo_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.SetToDefaultValue) && fieldNames.Contains("jo_extcost")) nonNullableFieldNames.Add("jo_extcost");
                if (DoCheckRule(HealthCheckerRuleTypes.SetToDefaultValue) && fieldNames.Contains("jo_cstunit")) nonNullableFieldNames.Add("jo_cstunit");
                if (DoCheckRule(HealthCheckerRuleTypes.SetToDefaultValue) && fieldNames.Contains("jo_ohval")) nonNullableFieldNames.Add("jo_ohval");
                if (DoCheckRule(HealthCheckerRuleTypes.SetToDefaultValue) && fieldNames.Contains("jo_ohperc")) nonNullableFieldNames.Add("jo_ohperc");



                // The key of each pair is the reader ordinal later used with IsDBNull and
                // GetDateTime. It is the field's position in fieldNames plus one, because the scan
                // query places the computed recno column first and shifts every table column one
                // place right. Example: if datecreated sits at index 2 in fieldNames, its reader
                // ordinal is 3.
                List<KeyValuePair<int, string>> dateValueFieldNamesAndIds = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && fieldNames.Contains("datecreated")) dateValueFieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && fieldNames.Contains("datemodified")) dateValueFieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && fieldNames.Contains("sq_crdate")) dateValueFieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && fieldNames.Contains("sq_amdate")) dateValueFieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));



                // Unlike the two lists above, this one is filled without consulting any rule, so
                // it holds every one of these nine columns that exists. The rules are tested
                // instead inside the switch below, per column and per row.
                List<KeyValuePair<int, string>> fieldNamesAndIds = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) fieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) fieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) fieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("jo_rate")) fieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_rate") + 1, "jo_rate"));
                if (fieldNames.Contains("jo_extcost")) fieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_extcost") + 1, "jo_extcost"));
                if (fieldNames.Contains("jo_cstunit")) fieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_cstunit") + 1, "jo_cstunit"));
                if (fieldNames.Contains("jo_ohval")) fieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_ohval") + 1, "jo_ohval"));
                if (fieldNames.Contains("jo_ohperc")) fieldNamesAndIds.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jo_ohperc") + 1, "jo_ohperc"));



                // Because fieldNamesAndIds is non-empty whenever any of its nine columns exists,
                // the row scan runs for nearly any jccost layout even when every rule is disabled.
                // It is skipped only when none of the listed columns is present.
                if (nonNullableFieldNames.Count > 0 || dateValueFieldNamesAndIds.Count > 0 || fieldNamesAndIds.Count > 0)
                {

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jccost,Summary,Invalid values");

                    // RecNo() supplies each row's physical record number alongside all table
                    // fields. LogTableError and LogTableWarning receive the reader itself, so they
                    // can take identifying values from the current row. A null reader skips the
                    // scan, but the start and end times are still logged.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jccost", "jccost");

                    if (reader != null)
                    {
                        // recordCount and readBatchCount serve only the progress messages.
                        // haveSetTableGroupValues starts true and becomes false after the first
                        // issue logged, so only that first feedback call in the whole scan
                        // receives true. errorReadingValue exists only as the target of the read
                        // attempt below.
                        int recordCount = 0;
                        bool haveSetTableGroupValues = true;
                        int readBatchCount = 0;
                        string errorReadingValue = string.Empty;

                        // Cancellation is tested before each row, so a cancel stops the scan
                        // between rows. Because the loop then exits normally, the reader is still
                        // closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Recreated for every row, so a column that failed to read in one row
                            // is still checked in the next.
                            List<string> columnsWithReadingErrors = new List<string>();

                            //check non nullable fields
                            foreach (string fieldName in nonNullableFieldNames)
                            {
                                try
                                {
                                    // The value is read only to provoke provider exceptions;
                                    // ToString forces the value to be fetched and converted.
                                    errorReadingValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message marks a numeric value that does not
                                    // fit the declared decimal, so it gets a specific explanation.
                                    // Any other InvalidOperationException reports the provider's
                                    // own message text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jccost", reader, "Cannot read value from 'jccost." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);
                                    else
                                        HealthCheckerFeedback.LogTableError("jccost", reader, "Cannot read value from 'jccost." + fieldName + "'. Reason: " + ex.Message + ".", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                    // Recording the column makes the switch below skip it for this
                                    // row, so GetDecimalSafe is not asked to read the same
                                    // unreadable value a second time.
                                    columnsWithReadingErrors.Add(fieldName);
                                    haveSetTableGroupValues = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions other than InvalidOperationException are reported
                                    // the same way, but the column is not added to
                                    // columnsWithReadingErrors, so the value checks below still
                                    // visit it on this row.
                                    HealthCheckerFeedback.LogTableError("jccost", reader, "Cannot read value from 'jccost." + fieldName + "'. Reason: " + ex.Message + ".", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);
                                    haveSetTableGroupValues = false;
                                }

                                // The counter rises once for each field in nonNullableFieldNames
                                // that is read. At 100000 a numbered batch message is logged and
                                // the counter restarts at zero. With all six fields present, that
                                // is a message roughly every 16667 rows.
                                recordCount++;

                                if (recordCount == 100000)
                                {
                                    readBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", readBatchCount));
                                    recordCount = 0;
                                }
                            }

                            //check date values
                            foreach (KeyValuePair<int, string> fieldNameAndId in dateValueFieldNamesAndIds)
                            {
                                // Null dates are passed over here; the empty-value checks for
                                // datecreated and datemodified in the switch deal with nulls
                                // separately.
                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                {
                                    // Only years before 1899 are examined. Years before 1753 are
                                    // errors, and 1753 through 1898 are warnings. For example,
                                    // 14/03/1700 logs an error, 14/03/1850 a warning and
                                    // 01/01/1900 nothing. These findings are keyed by id rather
                                    // than by cost code and rate, and always pass true as the last
                                    // argument.
                                    if (reader.GetDateTime(fieldNameAndId.Key).Year < 1899)
                                    {
                                        DateTime dateValue = reader.GetDateTime(fieldNameAndId.Key);

                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("jccost", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldNameAndId.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("jccost", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldNameAndId.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            //check other values
                            bool isPosted = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            // isPosted, computed just above from a state value of "2", turns every
                            // empty-value finding below into a warning instead of an error. When
                            // the table has no state column it is false, so those findings stay
                            // errors.
                            foreach (KeyValuePair<int, string> fieldNameAndId in fieldNamesAndIds)
                            {
                                // A column that failed to read in the non-nullable pass is skipped
                                // for the rest of this row.
                                if (!columnsWithReadingErrors.Contains(fieldNameAndId.Value))
                                {
                                    switch (fieldNameAndId.Value)
                                    {
                                        case "id":

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueSetEmptyCheck))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported, while a zero id is reported only when
                                                // IsPreMigrationHealthCheck is false. Example: in a
                                                // pre-migration check an id of 0 is accepted but a
                                                // null id is still flagged.
                                                if (reader.IsDBNull(fieldNameAndId.Key) || reader.GetDecimalSafe(fieldNameAndId.Key) == 0.0M && !IsPreMigrationHealthCheck)
                                                {
                                                    // Posted rows get a warning and unposted rows an
                                                    // error; the same split repeats for datecreated,
                                                    // datemodified and state.
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, "Field 'jccost.id' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jccost", reader, "Field 'jccost.id' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                    // Once any issue is logged the flag drops to false
                                                    // and stays false for the rest of the scan,
                                                    // including all later rows.
                                                    haveSetTableGroupValues = false;
                                                }
                                            }

                                            break;

                                        case "datecreated":

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueSetEmptyCheck))
                                            {
                                                // A date equal to VariantBlankDate counts as empty
                                                // just as a null does. Unlike the id test, this one
                                                // does not depend on IsPreMigrationHealthCheck.
                                                if (reader.IsDBNull(fieldNameAndId.Key) || reader.GetDateTime(fieldNameAndId.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, "Field 'jccost.datecreated' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jccost", reader, "Field 'jccost.datecreated' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                    haveSetTableGroupValues = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueSetEmptyCheck))
                                            {
                                                // The same empty test as datecreated, applied to the
                                                // modification date column.
                                                if (reader.IsDBNull(fieldNameAndId.Key) || reader.GetDateTime(fieldNameAndId.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, "Field 'jccost.datemodified' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jccost", reader, "Field 'jccost.datemodified' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                    haveSetTableGroupValues = false;
                                                }
                                            }

                                            break;

                                        case "state":

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueSetEmptyCheck))
                                            {
                                                // A null or zero state counts as empty. Such a row
                                                // never has state "2", so isPosted is false and this
                                                // branch always logs the error form.
                                                if (reader.IsDBNull(fieldNameAndId.Key) || reader.GetInt16Safe(fieldNameAndId.Key) == 0)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, "Field 'jccost.state' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jccost", reader, "Field 'jccost.state' value is empty but should have a value", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                    haveSetTableGroupValues = false;
                                                }
                                            }

                                            break;

                                        case "jo_rate":

                                            // A zero value is exempt from both range tests,
                                            // because the comparison runs only when the value is
                                            // non-zero. For jo_rate, values below -99 and above
                                            // 999 are errors. For example, -150 and 1000 are each
                                            // logged, while -99, 0 and 999 pass.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    // Each rule block reads the value again rather than
                                                    // sharing one variable, so the blocks stay
                                                    // independent and any rule can be switched off
                                                    // alone.
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal minimum = -99;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsLess(fieldNameAndId.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jccost", reader, String.Format("Field 'jccost.jo_rate' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            // Upper bound for jo_rate; this check runs even if the
                                            // lower-bound check above already logged the same row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOverMaximumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal maximum = 999;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsGreater(fieldNameAndId.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jccost", reader, String.Format("Field 'jccost.jo_rate' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            break;

                                        case "jo_extcost":

                                            // jo_extcost is checked three ways, each under its own
                                            // rule. The code-list check warns for any value other
                                            // than 0, 1, 2 or 3, while the range checks log errors
                                            // below 0 or above 9. Example: 5 warns only; 12 warns
                                            // and exceeds the maximum; -1 warns and falls below
                                            // the minimum; 2 passes all three.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotDefinedCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal validValue1 = 0.0M;
                                                    decimal validValue2 = 1.0M;
                                                    decimal validValue3 = 2.0M;
                                                    decimal validValue4 = 3.0M;

                                                    if (numericFieldValue != 0.0M && numericFieldValue != validValue1 && numericFieldValue != validValue2 && numericFieldValue != validValue3 && numericFieldValue != validValue4)
                                                    {
                                                        // ToKeyDisplayText formats the decimal for the
                                                        // message text.
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, "Unrecognized code '" + numericFieldValue.ToKeyDisplayText() + "' in field 'jccost." + fieldNameAndId.Value + "'. Recognized codes are '0, 1, 2, 3'", "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal minimum = 0;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsLess(fieldNameAndId.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jccost", reader, String.Format("Field 'jccost.jo_extcost' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOverMaximumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal maximum = 9;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsGreater(fieldNameAndId.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jccost", reader, String.Format("Field 'jccost.jo_extcost' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            break;

                                        case "jo_cstunit":

                                            // For jo_cstunit, jo_ohval and jo_ohperc the range
                                            // findings are warnings rather than errors, and the
                                            // messages speak of expected limits rather than
                                            // allowed ones. Here the bounds are -9999999999999 and
                                            // 99999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    // This literal exceeds the int range, so it is typed
                                                    // long and converted exactly to decimal on
                                                    // assignment.
                                                    decimal minimum = -9999999999999;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsLess(fieldNameAndId.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, String.Format("Field 'jccost.jo_cstunit' value '{0}' is less than the expected minimum value '-9999999999999' for this field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOverMaximumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal maximum = 99999999999999;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsGreater(fieldNameAndId.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, String.Format("Field 'jccost.jo_cstunit' value '{0}' is greater than the expected maximum value '99999999999999' for this field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            break;

                                        case "jo_ohval":

                                            // jo_ohval is bounded by -99999999999 and
                                            // 999999999999. Example: 1000000000000 warns, while
                                            // 999999999999 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal minimum = -99999999999;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsLess(fieldNameAndId.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, String.Format("Field 'jccost.jo_ohval' value '{0}' is less than the expected minimum value '-99999999999' for this field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOverMaximumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal maximum = 999999999999;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsGreater(fieldNameAndId.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, String.Format("Field 'jccost.jo_ohval' value '{0}' is greater than the expected maximum value '999999999999' for this field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            break;

                                        case "jo_ohperc":

                                            // jo_ohperc is bounded by -99999 and 999999. Example:
                                            // 1000000 warns, while -99999 passes because the test
                                            // is strictly less than.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal minimum = -99999;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsLess(fieldNameAndId.Key, minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, String.Format("Field 'jccost.jo_ohperc' value '{0}' is less than the expected minimum value '-99999' for this field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOverMaximumAllowedValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldNameAndId.Key))
                                                {
                                                    decimal numericFieldValue = reader.GetDecimalSafe(fieldNameAndId.Key);

                                                    decimal maximum = 999999;

                                                    if (numericFieldValue != 0.0M && reader.FieldValueIsGreater(fieldNameAndId.Key, maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jccost", reader, String.Format("Field 'jccost.jo_ohperc' value '{0}' is greater than the expected maximum value '999999' for this field", numericFieldValue), "jo_ccode|jo_rate", "Cost Code|Cost Rate", haveSetTableGroupValues);

                                                        haveSetTableGroupValues = false;
                                                    }
                                                }
                                            }

                                            break;

                                    }
                                }
                            }

                        }

                        // Closed once the loop ends, whether the data ran out or the process was
                        // cancelled.
                        reader.Close(); reader = null;

                    }

                    // Logged even when the reader was null, so every start time in this stage has
                    // a matching end.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jccost,Summary,Invalid values");
                }

                // This stage runs only under the DuplicateValueCheck rule. Its start and end times
                // are logged whenever the rule is on, even if cancellation or missing columns skip
                // both queries.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jccost,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jo_ccode") && fieldNames.Contains("jo_rate"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one jo_ccode/jo_rate pair that occurs more than
                        // once, together with its count. A pair stored three times yields one row
                        // and one error, not three.
                        OleDbDataReader reader1 = Database.GetDataReader("SELECT jo_ccode, jo_rate, count(*) FROM jccost GROUP BY jo_ccode, jo_rate HAVING count(*) > 1", "jccost");

                        if (reader1 != null)
                        {
                            int tableGroupValuesCount = 0;

                            // There is no cancellation test inside this loop; once the query
                            // returns, every duplicate group is logged.
                            while (reader1.Read())
                            {
                                // GetExpression supplies the grouped column values for the
                                // message, and the same pipe-separated column names identify the
                                // record.
                                HealthCheckerFeedback.LogTableError("jccost", reader1, "Duplicate values '" + reader1.GetExpression("jo_ccode|jo_rate") + "' found in 'jo_ccode|jo_rate'. This should be unique.", "jo_ccode|jo_rate", "Cost Code|Cost Rate", (tableGroupValuesCount == 0));

                                tableGroupValuesCount += 1;

                                // Resetting at 100000 makes the last argument true for the 1st,
                                // 100001st, 200001st group and so on, and false for all others.
                                if (tableGroupValuesCount == 100000) tableGroupValuesCount = 0;
                            }

                            reader1.Close(); reader1 = null;

                        }
                    }

                    // The id duplicate query is skipped in a pre-migration check, just as a zero
                    // id is tolerated above under the same flag.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Groups by id alone, so the message and column arguments name id instead
                        // of cost code and rate.
                        OleDbDataReader reader2 = Database.GetDataReader("SELECT id, count(*) FROM jccost GROUP BY id HAVING count(*) > 1", "jccost");

                        if (reader2 != null)
                        {
                            int tableGroupValuesCount = 0;

                            while (reader2.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jccost", reader2, "Duplicate values '" + reader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (tableGroupValuesCount == 0));

                                tableGroupValuesCount += 1;

                                if (tableGroupValuesCount == 100000) tableGroupValuesCount = 0;
                            }

                            reader2.Close(); reader2 = null;

                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jccost,Summary,Duplicates");
                }

                // Orphan detection runs only under the OrphanRecordCheck rule and only when jccost
                // has a jo_ccode column to join on.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanRecordCheck))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("jo_ccode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jccost,jccode,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's field list is fetched separately so the join is
                        // attempted only when jccode actually has ja_ccode.
                        string[] fieldNames_jccode = Database.GetAllFieldNames("jccode", "jccost");

                        if (fieldNames_jccode.Contains("ja_ccode"))
                        {
                            // The left outer join keeps every jccost row, and rows whose parent
                            // code comes back null have no matching jccode record. In FoxPro SQL,
                            // == compares strings exactly. Rows with an empty jo_ccode are
                            // excluded, so a blank cost code is not reported as an orphan.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jccost child LEFT OUTER JOIN jccode parent on child.jo_ccode == parent.ja_ccode where IsNull(parent.ja_ccode) and (child.jo_ccode != \"\") ", "jccost");

                            if (reader != null)
                            {
                                int tableGroupValuesCount = 0;

                                while (reader.Read())
                                {
                                    // One error is logged per orphaned row, naming the jo_ccode
                                    // value that has no parent.
                                    HealthCheckerFeedback.LogTableError("jccost", reader, "Referential integrity issue. No matching record can be found in 'jccode' for foreign key '" + reader["jo_ccode"].ToKeyDisplayText() + "'", "jo_ccode|jo_rate", "Cost Code|Cost Rate", (tableGroupValuesCount == 0));

                                    tableGroupValuesCount += 1;

                                    // The same counter pattern as the duplicate loops: the last
                                    // argument is true for the first row and for every 100000th
                                    // row after it.
                                    if (tableGroupValuesCount == 100000) tableGroupValuesCount = 0;
                                }

                                reader.Close(); reader = null;
                            }
                        }

                        // This end time is logged only when the jo_ccode branch ran, matching the
                        // start time logged inside that branch.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jccost,jccode,Orphans");
                    }

                    // Runs whenever OrphanRecordCheck is on, even when the jo_ccode branch above
                    // was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jccost,Orphans");
                }
            }

            // Closes the phase opened at the top of the method on every path, including when
            // jccost does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
