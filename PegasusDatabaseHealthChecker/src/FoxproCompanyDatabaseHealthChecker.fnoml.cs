/*
 * Checks the fnoml table of a FoxPro company database row by row and logs what it finds as errors
 * or warnings. If the table exists, it uses the table's field names and the enabled rules to build
 * three lists of fields to check. It then makes one pass with a data reader, flagging decimals
 * that cannot be read, very old dates, empty required values, out-of-range amounts and
 * unrecognized codes. A second query then looks for repeated id values. Every phase message,
 * timing entry and table error goes through HealthCheckerFeedback, and the timing start and end
 * keys must match in pairs.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for foxpro company databases.
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation methods

        /// <summary>
        /// Validate the fnoml table.
        /// </summary>
        private void ValidateTable_fnoml()
        {
            
            // Opens the phase for this table. The matching LogPhaseEnd at the bottom runs whether
            // or not the table exists, so the phase is always closed.
            HealthCheckerFeedback.LogPhaseStart("Table fnoml", "fnoml", "Nominal Transfer");
            // When the table is missing, no checks run, but the phase is still started and ended.
            if (Database.DoesTableExist("fnoml"))
            {
                // The lists below are built only from names found in this array, so the reader is
                // never asked for a column the table lacks. Contains matches exact strings, so a
                // name returned in a different case would not be picked up.
                string[] allFieldNames = Database.GetAllFieldNames("fnoml", "");

                // Get a list of decimal fields.
                List<string> decimalFields = new List<string>();
                // Under the NullAsZero rule, these decimal columns are read by name on every row,
                // only to find out whether the provider can convert the stored value.
                if (DoCheckRule(HealthCheckerRuleTypes.NullAsZero))
                {
                    if (allFieldNames.Contains("id")) decimalFields.Add("id");
                    if (allFieldNames.Contains("fx_value")) decimalFields.Add("fx_value");
                    if (allFieldNames.Contains("fx_jrnl")) decimalFields.Add("fx_jrnl");
                }

                // Get a list of DateTime fields.
                List<KeyValuePair<int, string>> dateTimeFields = new List<KeyValuePair<int, string>>();
                // Each date field is stored with its reader ordinal, which is one more than its
                // position in the field-name array. The scan query puts recno ahead of the table's
                // own columns. For example, fx_date at array position 3 is read at ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.NullAsVariantBlank))
                {
                    if (allFieldNames.Contains("datecreated")) dateTimeFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified")) dateTimeFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (allFieldNames.Contains("fx_date")) dateTimeFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("fx_date") + 1, "fx_date"));
                    if (allFieldNames.Contains("fx_nlpdate")) dateTimeFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("fx_nlpdate") + 1, "fx_nlpdate"));
                }

                // Get a list of pefferred null replacement fields.
                List<KeyValuePair<int, string>> preferSpecificFields = new List<KeyValuePair<int, string>>();
                // This list is built without checking any rule. Each case in the row loop checks
                // its own rule instead, so the scan can run even when every rule it uses is
                // switched off.
                if (allFieldNames.Contains("id")) preferSpecificFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) preferSpecificFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) preferSpecificFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) preferSpecificFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("fx_value")) preferSpecificFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("fx_value") + 1, "fx_value"));
                if (allFieldNames.Contains("fx_done")) preferSpecificFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("fx_done") + 1, "fx_done"));
                if (allFieldNames.Contains("fx_unique")) preferSpecificFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("fx_unique") + 1, "fx_unique"));
                if (allFieldNames.Contains("fx_jrnl")) preferSpecificFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("fx_jrnl") + 1, "fx_jrnl"));

                // If there is anything on any of the above lists then we need to open a data reader.
                if (decimalFields.Count > 0 || dateTimeFields.Count > 0 || preferSpecificFields.Count > 0)
                {
                    // The scan only starts when at least one list has an entry; otherwise no
                    // reader is opened and no timing is logged.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must be the same as the one passed to LogEndTime after the scan, so
                    // the two entries pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fnoml,Summary,Invalid values");

                    // RecNo() is selected as the first column, and this is what shifts every table
                    // column's ordinal up by one, as the lists above assume.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * " + "FROM fnoml", "fnoml", "");
                    // If no reader comes back, the row checks are skipped, but the end time below
                    // is still logged.
                    if (dataReader != null)
                    {
                        // count goes up once for each decimal field read, not once per row. With
                        // three decimal fields, the first batch message appears partway through
                        // row 33,334, when the 100,000th read is reached. With no decimal fields,
                        // no batch messages are logged at all.
                        int count = 0;
                        // firstError is passed to each logging call and cleared after the first
                        // problem is logged, so only the first report for this table gets the
                        // flag.
                        bool firstError = true;
                        int batches = 0;
                        string currentFieldValue = string.Empty;
                        // Cancellation is checked before each Read, so a cancel stops the scan
                        // between rows, never partway through one.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // This list is rebuilt for each row. It holds the decimal fields whose
                            // values could not be converted, so the preferred-value checks below
                            // skip them instead of reading them again.
                            List<string> invalidFields = new List<string>();

                            #region Check the decimal fields.
                            foreach (string decimalField in decimalFields)
                            {
                                try
                                {
                                    // The string result is not checked. What matters is whether
                                    // reading the field throws, because a failed read is how an
                                    // unconvertible value is detected.
                                    currentFieldValue = dataReader[decimalField].ToString();
                                }
                                catch (InvalidOperationException exception)
                                {
                                    // One provider message prefix gets a plainer explanation, that
                                    // the value is too large for the field. Any other
                                    // InvalidOperationException reports its own message.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Cannot read value from 'fnoml." + decimalField +
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Cannot read value from 'fnoml." + decimalField +
                                            "'. Reason: " + exception.Message + ".", "id", "Id", firstError);

                                    // Only this exception type marks the field as invalid for the
                                    // rest of the row.
                                    invalidFields.Add(decimalField);
                                    firstError = false;
                                }
                                catch (Exception exception)
                                {
                                    // Any other exception is logged, but the field is not added to
                                    // invalidFields, so its preferred-value checks still run for
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Cannot read value from 'fnoml." + decimalField +
                                        "'. Reason: " + exception.Message + ".", "id", "Id", firstError);

                                    firstError = false;
                                }
                                // The read counter goes up whether the read worked or failed.
                                count++;
                                // After 100,000 reads, a batch progress message is logged and the
                                // counter starts again from zero.
                                if (count == 100000)
                                {
                                    batches++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batches));
                                    count = 0;
                                }
                            }
                            #endregion

                            #region Check the date fields
                            // The date checks do not look at invalidFields, and they always pass
                            // true as the last logging argument instead of firstError.
                            foreach (KeyValuePair<int, string> dateField in dateTimeFields)
                            {
                                // Null dates are skipped, and dates from 1899 on pass. For
                                // example, a date in 1800 gives a warning, and a date in 1700
                                // gives an error because it is earlier than 1753.
                                if (!dataReader.IsDBNull(dateField.Key) && dataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dateTimeValue = dataReader.GetDateTime(dateField.Key);
                                    if (dateTimeValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Invalid date '" + dateTimeValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value +
                                            "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID",
                                            true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("fnoml", dataReader, "Suspect date '" + dateTimeValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value +
                                            "'. Very old date encountered.", "id", "Unique ID",
                                            true);
                                }
                            }
                            #endregion

                            #region Check the pefferred values fields
                            // Check if it's a void batch control or not
                            bool voidBatchControl = allFieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            // When state is "2", the empty-value checks below log warnings instead
                            // of errors. The range and code checks are not affected by this.
                            foreach (KeyValuePair<int, string> specificValuesField in preferSpecificFields)
                            {
                                // A field whose decimal read already failed in this row is not
                                // read again.
                                if (!invalidFields.Contains(specificValuesField.Value))
                                {
                                    // Each case checks its own rule, so switching a rule off
                                    // silences only the fields that use it.
                                    switch (specificValuesField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreferSpecificValues))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check.
                                                if (dataReader.IsDBNull(specificValuesField.Key) || (dataReader.GetDecimalSafe(specificValuesField.Key) == decimal.Zero && !IsPreMigrationHealthCheck))
                                                {
                                                    if (voidBatchControl)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", dataReader, "Field 'fnoml.id' value is empty but should have a value",
                                                            "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Field 'fnoml.id' value is empty but should have a value",
                                                            "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreferSpecificValues))
                                            {
                                                // VariantBlankDate counts as empty, in the same way
                                                // as a null value.
                                                if (dataReader.IsDBNull(specificValuesField.Key) || dataReader.GetDateTime(specificValuesField.Key) == VariantBlankDate)
                                                {
                                                    if (voidBatchControl)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", dataReader, "Field 'fnoml.datecreated' value is empty but should have a value", "id",
                                                            "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Field 'fnoml.datecreated' value is empty but should have a value", "id",
                                                            "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreferSpecificValues))
                                            {
                                                // The same rule applies to datemodified: either null
                                                // or VariantBlankDate is reported as empty.
                                                if (dataReader.IsDBNull(specificValuesField.Key) || dataReader.GetDateTime(specificValuesField.Key) == VariantBlankDate)
                                                {
                                                    if (voidBatchControl)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", dataReader, "Field 'fnoml.datemodified' value is empty but should have a value",
                                                            "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Field 'fnoml.datemodified' value is empty but should have a value",
                                                            "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreferSpecificValues))
                                            {
                                                // A state of zero is treated as having no value.
                                                if (dataReader.IsDBNull(specificValuesField.Key) || dataReader.GetInt16Safe(specificValuesField.Key) == 0)
                                                {
                                                    if (voidBatchControl)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", dataReader, "Field 'fnoml.state' value is empty but should have a value",
                                                            "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Field 'fnoml.state' value is empty but should have a value",
                                                            "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "fx_value":
                                            // Null and zero fx_value values are never
                                            // range-checked. Values outside the range are logged
                                            // only as warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreferNotLessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(specificValuesField.Key))
                                                {
                                                    // fieldValue is used for the zero test and for the
                                                    // message text. The comparison against the limit is
                                                    // made by FieldValueIsLess on the reader.
                                                    decimal fieldValue = dataReader.GetDecimalSafe(specificValuesField.Key);
                                                    // The lowest fx_value accepted without a warning,
                                                    // which is twelve nines with a minus sign.
                                                    decimal preferredMinimum = -999999999999;
                                                    if (fieldValue != decimal.Zero && dataReader.FieldValueIsLess(specificValuesField.Key, preferredMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", dataReader,
                                                            string.Format(
                                                                "Field 'fnoml.fx_value' value '{0}' is less than the expected minimum value '-999999999999' for this field",
                                                                fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreferNotGreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(specificValuesField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(specificValuesField.Key);
                                                    // The upper limit has thirteen nines, one digit more
                                                    // than the lower limit has.
                                                    decimal preferredMaximum = 9999999999999;
                                                    if (fieldValue != decimal.Zero && dataReader.FieldValueIsGreater(specificValuesField.Key, preferredMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", dataReader,
                                                            string.Format(
                                                                "Field 'fnoml.fx_value' value '{0}' is greater than the expected maximum value '9999999999999' for this field",
                                                                fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "fx_done":
                                            // fx_done is checked under the DetailCodes rule. A
                                            // null value is skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DetailCodes))
                                            {
                                                if (!dataReader.IsDBNull(specificValuesField.Key))
                                                {
                                                    string detailsCode = dataReader.GetStringSafe(specificValuesField.Key);
                                                    // The value must match one of three exact strings:
                                                    // empty, "A" or "Y". Anything else is reported,
                                                    // formatted for display by ToKeyDisplayText.
                                                    if (detailsCode != "" && detailsCode != "A" && detailsCode != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", dataReader, "Unrecognized code '" +
                                                            detailsCode.ToKeyDisplayText() + "' in field 'fnoml." + specificValuesField.Value +
                                                            "'. Recognized codes are '[Empty], A, Y'", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "fx_unique":
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreferSpecificValues))
                                            {
                                                // A null or empty-string fx_unique counts as empty.
                                                if (dataReader.IsDBNull(specificValuesField.Key) || dataReader.GetStringSafe(specificValuesField.Key) == "")
                                                {
                                                    if (voidBatchControl)
                                                        HealthCheckerFeedback.LogTableWarning("fnoml", dataReader, "Field 'fnoml.fx_unique' value is empty but should have a value",
                                                            "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Field 'fnoml.fx_unique' value is empty but should have a value",
                                                            "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "fx_jrnl":
                                            // Unlike fx_value, a fx_jrnl value outside its limits
                                            // is logged as an error, not a warning. Zero values
                                            // are still left out.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreferNotLessThanMinimum))
                                            {
                                                if (!dataReader.IsDBNull(specificValuesField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(specificValuesField.Key);
                                                    decimal canStoreMinimum = -9999999;
                                                    if (fieldValue != decimal.Zero && dataReader.FieldValueIsLess(specificValuesField.Key, canStoreMinimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader,
                                                            string.Format(
                                                                "Field 'fnoml.fx_jrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field",
                                                                fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.PreferNotGreaterThanMaximum))
                                            {
                                                if (!dataReader.IsDBNull(specificValuesField.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(specificValuesField.Key);
                                                    // The maximum has eight digits, while the minimum
                                                    // allows only seven digits after its minus sign.
                                                    decimal canStoreMaximum = 99999999;
                                                    if (fieldValue != decimal.Zero && dataReader.FieldValueIsGreater(specificValuesField.Key, canStoreMaximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("fnoml", dataReader,
                                                            string.Format(
                                                                "Field 'fnoml.fx_jrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field",
                                                                fieldValue), "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            #endregion
                        }

                        // The scan reader is closed before the duplicate query opens its own
                        // reader.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fnoml,Summary,Invalid values");
                }

                // Check primary key and other unique fields for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    // Timing for the duplicate check is logged even when the check itself is
                    // skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.fnoml,Summary,Duplicates");

                    // Duplicate ids are not looked for when the run has been cancelled, during a
                    // pre-migration check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The query returns one row for each id value that appears more than once.
                        // For example, id 42 stored three times gives a single row and so a single
                        // error.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) " +
                                                                                   "FROM fnoml " +
                                                                                   "GROUP BY id HAVING count(*) > 1", "fnoml", "");
                        if (dataReader != null)
                        {
                            int count = 0;
                            // This loop does not check for cancellation, so it reads through every
                            // duplicate group.
                            while (dataReader.Read())
                            {
                                // count == 0 marks only the first duplicate as the first error.
                                // After the reset below, the next error is flagged the same way
                                // again.
                                HealthCheckerFeedback.LogTableError("fnoml", dataReader, "Duplicate values '" +
                                    dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id",
                                    "Id", count == 0);
                                count++;
                                // The counter wraps at 100,000, so the first-error flag comes back
                                // once for each 100,000 duplicates.
                                if (count == 100000) count = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.fnoml,Summary,Duplicates");
                }
            }
            // This closes the phase opened at the top, whether or not the table was found.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
