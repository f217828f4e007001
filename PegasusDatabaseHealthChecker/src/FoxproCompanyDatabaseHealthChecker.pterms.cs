/*
 * Scans the FoxPro company table pterms for bad data and reports each finding through
 * HealthCheckerFeedback as an error or a warning. When the table exists, the column names are
 * fetched once into fieldNames, and that array drives everything after it: which columns are
 * probed, which are checked, and at which reader ordinal each one sits. The checks then run in a
 * fixed order: one pass over every row for unreadable decimals, old dates, empty key fields and
 * out-of-range or unknown values, then a grouped query for duplicate ids, then a left-join query
 * for pterms rows with no matching pname account. Each stage is gated by DoCheckRule and bracketed
 * by LogStartTime/LogEndTime keys, and the stages check Result.ProcessCancelled before starting.
 * The LogPhaseStart/LogPhaseEnd pair always runs, even when the table is missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region ValidateTable_pterms
        /// <summary>
        /// 		Validates the fields and records in table 'pterms'
        /// 	</summary>
        private void ValidateTable_pterms()
        {
            // Start the feedback for validating table 'pterms'
            HealthCheckerFeedback.LogPhaseStart("Table pterms","pterms", "Terms Profiles (PL)");

            // When the table is absent, none of the checks below run, and the method goes straight
            // to the closing LogPhaseEnd call, so the phase still gets both a start and an end in
            // the feedback.
            if (Database.DoesTableExist("pterms"))
            {
                // fetch all the field names from pterms
                string[] fieldNames = Database.GetAllFieldNames("pterms", "");

                // Each row has these columns read once, only to catch values the OleDb provider
                // cannot convert. That lets a bad decimal be reported once, and that column
                // skipped for the row, before the typed reads further down throw on it.
                List<string> ignoreFields = new List<string>();

                // Every column in the probe list is gated on the same rule,
                // CheckFieldDecimalMinimumValue, so the list is empty when that rule is off. A
                // column is only added when it actually exists in the table.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValue))
                {
                    // Contains on a string array is LINQ's Enumerable.Contains with the default
                    // string comparer, which is ordinal and case-sensitive. A column reported as
                    // "ID" would therefore not match "id", and that column would be left out of
                    // every list here.
                    if (fieldNames.Contains("id"))
                        ignoreFields.Add("id");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValue))
                {
                    if (fieldNames.Contains("pr_odisc"))
                        ignoreFields.Add("pr_odisc");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValue))
                {
                    if (fieldNames.Contains("pr_set1day"))
                        ignoreFields.Add("pr_set1day");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValue))
                {
                    if (fieldNames.Contains("pr_set1pct"))
                        ignoreFields.Add("pr_set1pct");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValue))
                {
                    if (fieldNames.Contains("pr_set2day"))
                        ignoreFields.Add("pr_set2day");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValue))
                {
                    if (fieldNames.Contains("pr_set2pct"))
                        ignoreFields.Add("pr_set2pct");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValue))
                {
                    if (fieldNames.Contains("pr_termtyp"))
                        ignoreFields.Add("pr_termtyp");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValue))
                {
                    if (fieldNames.Contains("pr_termday"))
                        ignoreFields.Add("pr_termday");
                }

                // Each entry holds the reader ordinal (Key) and the column name (Value). The
                // ordinal is fixed once here instead of being looked up by name for every row.
                List<KeyValuePair<int, string>> validDateFields = new List<KeyValuePair<int, string>>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckOldDates))
                {
                    // The +1 skips the recno column that the scan query puts first. For example,
                    // if datecreated is at index 2 in fieldNames, the reader sees recno at ordinal
                    // 0, the first table column at 1, and datecreated at 3.
                    if (fieldNames.Contains("datecreated"))
                        validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckOldDates))
                {
                    if (fieldNames.Contains("datemodified"))
                        validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckOldDates))
                {
                    if (fieldNames.Contains("pr_lastupd"))
                        validDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pr_lastupd") + 1, "pr_lastupd"));
                }

                // Unlike the other two lists, this one is built without any rule check. Every
                // existing column among the eleven listed is added, and the rule for each column
                // is tested per row inside the switch below, so turning off a rule skips the check
                // but not the entry.
                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("pr_odisc"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pr_odisc") + 1, "pr_odisc"));
                if (fieldNames.Contains("pr_set1day"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pr_set1day") + 1, "pr_set1day"));
                if (fieldNames.Contains("pr_set1pct"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pr_set1pct") + 1, "pr_set1pct"));
                if (fieldNames.Contains("pr_set2day"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pr_set2day") + 1, "pr_set2day"));
                if (fieldNames.Contains("pr_set2pct"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pr_set2pct") + 1, "pr_set2pct"));
                if (fieldNames.Contains("pr_termtyp"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pr_termtyp") + 1, "pr_termtyp"));
                if (fieldNames.Contains("pr_termday"))
                    mandatoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pr_termday") + 1, "pr_termday"));

                // The scan query is only opened when there is something to check. In practice
                // mandatoryFields is non-empty whenever any of its eleven columns exists, so the
                // scan usually runs even when every rule is off.
                if (ignoreFields.Count > 0 || validDateFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    // Start the feedback for testing the data in the table
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key is closed by the matching LogEndTime after the reader block.
                    // That call happens even when GetDataReader returns null, so start and end
                    // stay paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pterms,Summary,Invalid values");
                    // RecNo() is FoxPro's physical record number. It becomes ordinal 0 in this
                    // reader, which is the reason for the +1 offset used in every ordinal above.
                    var reader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM pterms", "pterms");
                    if (reader != null)
                    {
                        // The count goes up once per probed column, not once per row. With all
                        // eight probe columns present, the batch message therefore appears every
                        // 12,500 rows (100,000 / 8), and it never appears when the probe list is
                        // empty.
                        int recCount = 0;
                        // Passed as the last argument of the row-scan log calls in this pass. It
                        // is true until the first logged problem and false for all later rows,
                        // since it is never reset. The date checks pass true directly and leave it
                        // unchanged.
                        bool firstRow = true;
                        int batchCount = 0;
                        string errorMessage = string.Empty;

                        // Cancellation is checked before each Read. A cancel request stops the
                        // scan after the current row has been fully checked, and the loop then
                        // falls through to close the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This list is rebuilt for each row. A column that fails to convert in
                            // one row is still checked normally in the next row if its value there
                            // can be read.
                            List<string> fieldsToRemove = new List<string>();

                            foreach (var ignoreField in ignoreFields)
                            {
                                try
                                {
                                    // The value is read as text only to force the provider to
                                    // convert it. The string itself plays no further part; only an
                                    // exception from the read matters.
                                    errorMessage = reader[ignoreField].ToString();
                                }
                                catch (InvalidOperationException oEx)
                                {
                                    // This message prefix identifies a stored decimal the provider
                                    // cannot convert, which is reported with a plainer
                                    // explanation. Any other InvalidOperationException is logged
                                    // with its own message text.
                                    if (oEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pterms", reader, "Cannot read value from 'pterms." + ignoreField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("pterms", reader, "Cannot read value from 'pterms." + ignoreField + "'. Reason: " + oEx.Message + ".", "id", "Id", firstRow);

                                    // Only this exception type excludes the column from the
                                    // mandatory checks for this row. That keeps the switch below
                                    // from calling GetDecimalSafe on the same unreadable value.
                                    fieldsToRemove.Add(ignoreField);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged, but the column is not
                                    // added to fieldsToRemove, so it stays in the mandatory checks
                                    // for this row.
                                    HealthCheckerFeedback.LogTableError("pterms", reader, "Cannot read value from 'pterms." + ignoreField + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);
                                    firstRow = false;
                                }

                                // Counting happens in the finally-like position after both catch
                                // blocks, so a failed read is counted the same as a successful
                                // one.
                                recCount++;
                                if (recCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    recCount = 0;
                                }
                            }

                            foreach (var dateField in validDateFields)
                            {
                                // Null dates are skipped. Only years before 1899 go any further;
                                // for example, 1900-01-01 passes without a message.
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime checkDate = reader.GetDateTime(dateField.Key);
                                    // 1753 is the lower cutoff: a year such as 1700 is logged as
                                    // an error, while a year such as 1850 (from 1753 to 1898) is
                                    // only a suspect-date warning.
                                    if (checkDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("pterms", reader, "Invalid date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, "Suspect date '" + checkDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Row-level downgrade. When the row's state reads as the text "2",
                            // every empty-value finding below is logged as a warning instead of an
                            // error. If the table has no state column this is false, so all
                            // empty-value findings stay errors.
                            var canHaveBlankValues = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            foreach (var mandatoryField in mandatoryFields)
                            {
                                // Columns whose probe threw an InvalidOperationException on this
                                // row are skipped, so no second message is logged for the same bad
                                // value.
                                if (!fieldsToRemove.Contains(mandatoryField.Value))
                                {
                                    // The name selects the check and the stored ordinal is used
                                    // for the read, so each case depends on the +1 offset computed
                                    // when the list was built.
                                    switch (mandatoryField.Value)
                                    {
                                        case "id":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues))
                                            {
                                                // Because && binds tighter than ||, this reads as
                                                // "null, or (zero and not a pre-migration check)". A
                                                // null id is always flagged, while a zero id is
                                                // flagged only outside a pre-migration health check.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetDecimalSafe(mandatoryField.Key) == 0 && !this.IsPreMigrationHealthCheck)
                                                {
                                                    if (canHaveBlankValues)
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, "Field 'pterms.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, "Field 'pterms.id' value is empty but should have a value", "id", "Id", firstRow);

                                                    // firstRow is cleared for any logged finding,
                                                    // warning or error, so the next logged message for
                                                    // this table gets false.
                                                    firstRow = false;
                                                }
                                            }

                                            break;
                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues))
                                            {
                                                // Empty means null or equal to VariantBlankDate. Any
                                                // other date, however old, passes here and is left
                                                // to the old-date checks above.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                {
                                                    if (canHaveBlankValues)
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, "Field 'pterms.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, "Field 'pterms.datecreated' value is empty but should have a value", "id", "Id", firstRow);

                                                    firstRow = false;
                                                }
                                            }

                                            break;
                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues))
                                            {
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                {
                                                    if (canHaveBlankValues)
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, "Field 'pterms.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, "Field 'pterms.datemodified' value is empty but should have a value", "id", "Id", firstRow);

                                                    firstRow = false;
                                                }
                                            }

                                            break;
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues))
                                            {
                                                // For state, zero is treated the same as null. A row
                                                // with state 0 therefore fails this check, and
                                                // because it is not 2 it cannot downgrade itself to
                                                // a warning.
                                                if (reader.IsDBNull(mandatoryField.Key) || reader.GetInt16Safe(mandatoryField.Key) == 0)
                                                {
                                                    if (canHaveBlankValues)
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, "Field 'pterms.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, "Field 'pterms.state' value is empty but should have a value", "id", "Id", firstRow);

                                                    firstRow = false;
                                                }
                                            }

                                            break;
                                        case "pr_odisc":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValueWarningOnly))
                                            {
                                                // Null values skip the range checks entirely. The
                                                // empty-value rule does not cover this column
                                                // either, so a null pr_odisc produces no message.
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal minValue = -9999;

                                                    // Zero is exempt through fieldValue != 0, and the
                                                    // comparison itself goes through FieldValueIsLess on
                                                    // the reader, while fieldValue is only used in the
                                                    // message. For example, -10000 gives a warning, but
                                                    // -9999 and 0 do not.
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, string.Format("Field 'pterms.pr_odisc' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, minValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // The maximum check is gated by its own rule and reads
                                            // the value again. For example, with only the maximum
                                            // rule on, 100000 is warned about, but -20000 is not.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMaximumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxValue = 99999;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, string.Format("Field 'pterms.pr_odisc' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, maxValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "pr_set1day":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // Day offsets have the bounds -9 to 99, and breaches
                                                    // are logged as errors, unlike the warnings for the
                                                    // discount and percentage columns. For example, -10
                                                    // or 100 is an error, but 0 is never flagged.
                                                    decimal minValue = -9;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, string.Format("Field 'pterms.pr_set1day' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMaximumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxValue = 99;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, string.Format("Field 'pterms.pr_set1day' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "pr_set1pct":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // Same bounds and warning level as pr_odisc: below
                                                    // -9999 or above 99999 gives a warning, and zero is
                                                    // exempt from both checks.
                                                    decimal minValue = -9999;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, string.Format("Field 'pterms.pr_set1pct' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, minValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMaximumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxValue = 99999;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, string.Format("Field 'pterms.pr_set1pct' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, maxValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "pr_set2day":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // Same -9 to 99 error bounds as pr_set1day, applied
                                                    // to the second settlement-day column.
                                                    decimal minValue = -9;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, string.Format("Field 'pterms.pr_set2day' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMaximumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxValue = 99;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, string.Format("Field 'pterms.pr_set2day' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "pr_set2pct":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // Same -9999 to 99999 warning bounds as pr_set1pct,
                                                    // applied to the second percentage column.
                                                    decimal minValue = -9999;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, string.Format("Field 'pterms.pr_set2pct' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, minValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMaximumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxValue = 99999;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, string.Format("Field 'pterms.pr_set2pct' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, maxValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "pr_termtyp":
                                            // The known-value check has no zero exemption, unlike
                                            // the range checks after it. A value of 0 therefore
                                            // gets an "unrecognized code" warning, even though the
                                            // range checks skip it.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldHasKnownValuesWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // Only 1, 2 and 3 are accepted here. For example, 5
                                                    // gets an unknown-code warning but stays inside the
                                                    // 0 to 9 range, while 12 gets both the warning and a
                                                    // maximum error.
                                                    if (fieldValue != 1 && fieldValue != 2 && fieldValue != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pterms", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'pterms." + mandatoryField.Value + "'. Recognized codes are '1, 2, 3'", "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // A minimum of 0 combined with the zero exemption
                                                    // means only negative type codes are errors.
                                                    decimal minValue = 0;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, string.Format("Field 'pterms.pr_termtyp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMaximumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // Range breaches for the type code are errors, with
                                                    // an upper bound of 9.
                                                    decimal maxValue = 9;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, string.Format("Field 'pterms.pr_termtyp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }

                                            break;
                                        case "pr_termday":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMinimumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    // Term days have the bounds -99 to 999. For example,
                                                    // -100 or 1000 is an error, and zero is exempt.
                                                    decimal minValue = -99;

                                                    if (fieldValue != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, string.Format("Field 'pterms.pr_termday' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckFieldDecimalMaximumValueWarningOnly))
                                            {
                                                if (!reader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal fieldValue = reader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxValue = 999;

                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pterms", reader, string.Format("Field 'pterms.pr_termday' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Id", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // Reached both after the last row and after a cancellation. Setting reader
                        // to null just drops the local reference.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pterms,Summary,Invalid values");
                }

                // Start the feedback for testing duplicates
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // The timing key is opened whenever the duplicates rule is on, even if the
                    // condition below then skips the query, and the matching LogEndTime runs in
                    // either case.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pterms,Summary,Duplicates");
                    // Duplicates are not checked when processing has been cancelled, for a
                    // pre-migration health check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !this.IsPreMigrationHealthCheck &&
                        fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping on id returns one row per id that occurs more than once. For
                        // example, three records sharing an id give a single duplicate message,
                        // not three.
                        var reader = this.Database.GetDataReader("SELECT id, count(*) FROM pterms GROUP BY id HAVING count(*) > 1", "pterms");
                        if (reader != null)
                        {
                            int rowNo = 0;
                            while (reader.Read())
                            {
                                // rowNo == 0 plays the role of firstRow. It is true for the first
                                // duplicate and again every 100,000 duplicates, because rowNo
                                // wraps back to zero. This loop does not check for cancellation.
                                HealthCheckerFeedback.LogTableError("pterms", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                                rowNo++;
                                if (rowNo == 100000) rowNo = 0;
                            }

                            // Closed only on the path where the reader was obtained; a null reader
                            // leaves nothing to close.
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.pterms,Summary,Duplicates");
                }

                // Start the feedback for testing orphans
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckOrphans))
                {
                    // A cancellation from an earlier stage skips the orphan query, but the closing
                    // LogEndTime below is still logged while the rule is on.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The join needs both key columns on the pterms side. If either is
                        // missing, the pname check is skipped without a phase message.
                        if (fieldNames.Contains("pr_account") && fieldNames.Contains("pr_code"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.pterms,pname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            string[] otherFieldNames;

                            // pname
                            otherFieldNames = Database.GetAllFieldNames("pname", "pterms");
                            // The join also needs pn_account on the pname side. The field names
                            // for pname are looked up separately, so a pname without that column
                            // skips the query while still logging its start and end times.
                            if (otherFieldNames.Contains("pn_account"))
                            {
                                // The join condition and the final filter both require
                                // child.pr_code == "", so only rows with a blank pr_code are
                                // examined, and the "or" test reduces to pr_account != "". For
                                // example, pr_account "A100" with blank pr_code and no pname row
                                // with pn_account "A100" is reported. A row with a non-blank
                                // pr_code is never reported by this query.
                                var reader = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pterms child LEFT OUTER JOIN pname parent on child.pr_account == parent.pn_account and child.pr_code == \"\" where IsNull(parent.pn_account) and (child.pr_account != \"\" or child.pr_code != \"\") and (child.pr_code == \"\")", "pterms");
                                if (reader != null)
                                {
                                    int rowNo = 0;
                                    while (reader.Read())
                                    {
                                        // The key is shown as account|code, so a reported row with
                                        // a blank code displays as "A100|" after the account.
                                        HealthCheckerFeedback.LogTableError("pterms", reader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + reader["pr_account"].ToKeyDisplayText() + "|" + reader["pr_code"].ToKeyDisplayText() + "'", "id", "Id", rowNo == 0);
                                        rowNo++;
                                        if (rowNo == 100000) rowNo = 0;
                                    }

                                    // Closes the orphan reader once every unmatched row has been
                                    // logged; as with the other readers, a null reader skips this.
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            // This closes the pname-specific key opened above. It runs whenever
                            // both key columns exist, whether or not the query was run.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.pterms,pname,Orphans");
                        }
                    }

                    // The general orphans end time is logged whenever the orphans rule is on,
                    // including when cancellation or missing columns skipped the pname check.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pterms,Orphans");
                }
            }

            // Finish the feedback for validating table 'pterms'
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
