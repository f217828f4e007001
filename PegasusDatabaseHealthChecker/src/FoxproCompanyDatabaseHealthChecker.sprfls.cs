/*
 * Checks the sprfls table of a FoxPro company database and reports bad rows through
 * HealthCheckerFeedback, as one partial piece of FoxproCompanyDatabaseHealthChecker.
 * ValidateTable_sprfls first reads the table's field names. For each enabled rule it then builds
 * lists of fields to probe-read, date fields to age-check, and fields to test for empty or
 * out-of-range values. A single pass over every row applies those lists. SQL queries then look for
 * repeated id values and for rows whose currency or account key has no parent row in zxchg or
 * sname. Checks are skipped for fields the table lacks, and the scans stop once the shared Result
 * reports cancellation.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using System;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the sprfls checks in a fixed order: the row-by-row value scan, then duplicates,
        /// then orphans. Each rule type is gated by DoCheckRule. The phase opened on the next line
        /// is closed by LogPhaseEnd at the bottom on every path, including when the table does not
        /// exist.
        /// </summary>
        private void ValidateTable_sprfls()
        {
            HealthCheckerFeedback.LogPhaseStart("Table sprfls", "sprfls", "Customer Profiles");

            // When the table is absent nothing is checked, and control falls straight through to
            // LogPhaseEnd.
            if (this.Database.DoesTableExist("sprfls"))
            {
                // Positions in FieldNames are later turned into reader ordinals, so the code
                // relies on this order matching the column order that SELECT * returns.
                var FieldNames = this.Database.GetAllFieldNames("sprfls");

                #region Mandatory fields

                //We need to know about the existance of mandatory/bad fields as we select from the table '*', and need to know
                //if one or more fields cannot be read. This helper list will allow us to build the select statement
                var mandatoryFields = new List<string>();
                var badDataFields = new List<string>();

                // Mandatory field sprfls.id
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && FieldNames.Contains("id"))
                    mandatoryFields.Add("id");

                // Mandatory field sprfls.sc_defrec
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && FieldNames.Contains("sc_defrec"))
                    mandatoryFields.Add("sc_defrec");

                // Mandatory field sprfls.sc_defrfd
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && FieldNames.Contains("sc_defrfd"))
                    mandatoryFields.Add("sc_defrfd");

                // Mandatory field sprfls.sc_retain
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && FieldNames.Contains("sc_retain"))
                    mandatoryFields.Add("sc_retain");

                // Mandatory field sprfls.sc_retzoom
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && FieldNames.Contains("sc_retzoom"))
                    mandatoryFields.Add("sc_retzoom");

                // Mandatory field sprfls.sc_retcred
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryField) && FieldNames.Contains("sc_retcred"))
                    mandatoryFields.Add("sc_retcred");

                #endregion Mandatory fields

                #region cf_datetime values

                //Collect all of our date fields, together with the index. We will use these for validating their values, regardless of whether
                //they're mandatory our not.
                var dateValues = new List<KeyValuePair<int, string>>();
                // Check the date field value 'sprfls.datecreated' is valid
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && FieldNames.Contains("datecreated"))
                    dateValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                // Check the date field value 'sprfls.datemodified' is valid
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && FieldNames.Contains("datemodified"))
                    dateValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Check the date field value 'sprfls.sc_lastupd' is valid
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && FieldNames.Contains("sc_lastupd"))
                    dateValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sc_lastupd") + 1, "sc_lastupd"));

                #endregion cf_datetime values

                #region select values

                // Fields whose values are tested in the per-row switch below. Membership depends
                // only on the field existing; each switch case checks its own rule flag when it
                // runs. Each key is the field's index in FieldNames plus one, because the scan
                // query puts recno at ordinal 0. For example, a field at index 3 of FieldNames is
                // read at reader ordinal 4.
                var selectValues = new List<KeyValuePair<int, string>>();

                // Select the field 'id'
                if (FieldNames.Contains("id"))
                    selectValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));

                // Select the field 'datecreated'
                if (FieldNames.Contains("datecreated"))
                    selectValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                // Select the field 'datemodified'
                if (FieldNames.Contains("datemodified"))
                    selectValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Select the field 'state'
                if (FieldNames.Contains("state"))
                    selectValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));

                // Select the field 'sc_defrec'
                if (FieldNames.Contains("sc_defrec"))
                    selectValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sc_defrec") + 1, "sc_defrec"));

                // Select the field 'sc_defrfd'
                if (FieldNames.Contains("sc_defrfd"))
                    selectValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sc_defrfd") + 1, "sc_defrfd"));

                // Select the field 'sc_retain'
                if (FieldNames.Contains("sc_retain"))
                    selectValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sc_retain") + 1, "sc_retain"));

                // Select the field 'sc_retzoom'
                if (FieldNames.Contains("sc_retzoom"))
                    selectValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sc_retzoom") + 1, "sc_retzoom"));

                // Select the field 'sc_retcred'
                if (FieldNames.Contains("sc_retcred"))
                    selectValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sc_retcred") + 1, "sc_retcred"));

                #endregion select values

                #region table check

                // selectValues is filled whenever any of its nine fields exists, so the scan runs
                // for nearly any sprfls layout. If every rule is disabled, rows are still read but
                // nothing is logged.
                if (mandatoryFields.Count > 0 || dateValues.Count > 0 || selectValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Timing key for the scan; LogEndTime below uses the identical string, so both
                    // must be edited together.
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.sprfls,Summary,Invalid values");
                    // RecNo() adds the FoxPro physical record number as column 0. That is what
                    // shifts every other column's ordinal by one relative to FieldNames.
                    using (OleDbDataReader reader = (OleDbDataReader)this.Database.GetDataReader($"SELECT RecNo() as recno, * FROM sprfls", "sprfls"))
                    {
                        // A null reader skips the scan entirely, but the end time after this block
                        // is still logged.
                        if (reader != null)
                        {
                            // recordCount and batchCount only drive the progress message; they do
                            // not affect which problems are reported.
                            int recordCount = 0;
                            // Stays true until the first problem from the mandatory, empty or
                            // range checks is logged. It is passed as the last argument of those
                            // calls so only that first report carries true. The date checks pass a
                            // literal true and never clear it.
                            bool firstError = true;
                            int batchCount = 0;
                            // The probe read is the test itself; the string stored here is never
                            // inspected.
                            string readValue = string.Empty;
                            // Cancellation is checked before each row is read, so a cancel stops
                            // the scan between rows. The duplicate and orphan sections test the
                            // flag again before starting.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                            {
                                // Recreated for every row. Fields that failed their probe read on
                                // this row are listed here so the switch skips them for this row
                                // only.
                                var badDataValues = new List<string>();
                                // Check that we can read the mandatory fields
                                foreach (var readField in mandatoryFields)
                                {
                                    // Reading by name makes the provider convert the stored value.
                                    // An unreadable value, such as a number too large for its
                                    // declared size, throws here instead of inside the switch.
                                    try
                                    {
                                        readValue = reader[readField].ToString();
                                    }
                                    catch (InvalidOperationException iex)
                                    {
                                        // An InvalidOperationException whose message starts with
                                        // this decimal-conversion text gets an explanatory message
                                        // about oversized values. Any other
                                        // InvalidOperationException is reported with the
                                        // provider's own message.
                                        if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("sprfls", reader, $"Cannot read value from 'sprfls.{readField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                        else
                                            HealthCheckerFeedback.LogTableError("sprfls", reader, $"Cannot read value from 'sprfls.{readField}'. Reason: {iex.Message}.", "id", "Id", firstError);
                                        // Only this catch branch excludes the field from the
                                        // switch. A field that fails with any other exception type
                                        // is logged but is still tested later for the same row.
                                        badDataValues.Add(readField);
                                        // Cleared after any logged problem so later reports in
                                        // this scan are passed false.
                                        firstError = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        HealthCheckerFeedback.LogTableError("sprfls", reader, $"Cannot read value from 'sprfls.{readField}'. Reason: {ex.Message}.", "id", "Id", firstError);
                                        firstError = false;
                                    }
                                    // The counter sits inside the field loop, so it advances once
                                    // per mandatory-field read rather than once per row. With all
                                    // six mandatory fields enabled, the batch message appears
                                    // roughly every 16,667 rows.
                                    recordCount++;
                                    // Reset to zero each time it reaches 100000, so the message
                                    // fires once per 100000 reads. batchCount numbers those
                                    // messages 1, 2, 3 and so on.
                                    if (recordCount == 100000)
                                    {
                                        batchCount++;
                                        HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                        recordCount = 0;
                                    }
                                }
                                // Check the datetime values. Make sure we aren't a prior year, as the migration library will not be happy about that.
                                foreach (var readField in dateValues)
                                {
                                    // Null dates are skipped, and any year before 1899 is
                                    // reported. Years up to 1752 give an error and 1753 to 1898 a
                                    // warning. For example, 15/06/1700 is an error, 15/06/1850 is
                                    // a warning, and 01/01/1899 passes. The value is fetched again
                                    // inside only for the message and the 1753 test.
                                    if (!reader.IsDBNull(readField.Key) && reader.GetDateTime(readField.Key).Year < 1899)
                                    {
                                        var datevalue = reader.GetDateTime(readField.Key);
                                        if (datevalue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("sprfls", reader, $"Invalid date '{datevalue.ToString("dd/MM/yyyy")}' in field '{readField.Value}'. Cannot have a date prior to 01/01/1753.", "id", $"Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("sprfls", reader, $"Suspect date '{datevalue.ToString("dd/MM/yyyy")}' in field '{readField.Value}'. Very old date encountered.", "id", $"Unique ID", true);
                                    }
                                }

                                // A row whose state reads as "2" has its empty-field reports in
                                // the switch logged as warnings instead of errors; range errors
                                // are unaffected. If the table has no state column, the
                                // short-circuit && means reader["state"] is never evaluated and
                                // the flag is false.
                                bool hasBadStateValue = FieldNames.Contains("state") && reader["state"].ToString() == "2";
                                // Check both the mandatory and recommended fields that they have values, and are not empty
                                foreach (var fieldInformation in selectValues)
                                {
                                    // Skips fields whose mandatory probe read threw an
                                    // InvalidOperationException on this row, so their values are
                                    // not read again.
                                    if (!badDataValues.Contains(fieldInformation.Value))
                                        switch (fieldInformation.Value)
                                        {
                                            case ("id"):
                                                // Because || binds looser than &&, a null id is
                                                // reported on every run, but a zero id only when
                                                // IsPreMigrationHealthCheck is false. For example,
                                                // id 0 passes on a pre-migration check while DBNull
                                                // is still reported.
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyMandatoryField))
                                                    if (reader.IsDBNull(fieldInformation.Key) || reader.GetDecimalSafe(fieldInformation.Key) == decimal.Zero && !IsPreMigrationHealthCheck)
                                                    {
                                                        // The same state-2 downgrade applies to each of the
                                                        // four empty-field cases; firstError is cleared in
                                                        // either branch.
                                                        if (hasBadStateValue)
                                                            HealthCheckerFeedback.LogTableWarning("sprfls", reader, "Field 'sprfls.id' value is empty but should have a value", "id", "Id", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sprfls", reader, "Field 'sprfls.id' value is empty but should have a value", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                break;
                                            case ("datecreated"):
                                                // A date counts as empty when it is null or equal to
                                                // the instance's VariantBlankDate; datemodified
                                                // below uses the identical test.
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyMandatoryField))
                                                    if (reader.IsDBNull(fieldInformation.Key) || reader.GetDateTime(fieldInformation.Key) == this.VariantBlankDate)
                                                    {
                                                        if (hasBadStateValue)
                                                            HealthCheckerFeedback.LogTableWarning("sprfls", reader, "Field 'sprfls.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sprfls", reader, "Field 'sprfls.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                break;
                                            case ("datemodified"):
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyMandatoryField))
                                                    if (reader.IsDBNull(fieldInformation.Key) || reader.GetDateTime(fieldInformation.Key) == this.VariantBlankDate)
                                                    {
                                                        if (hasBadStateValue)
                                                            HealthCheckerFeedback.LogTableWarning("sprfls", reader, "Field 'sprfls.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sprfls", reader, "Field 'sprfls.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                break;
                                            case ("state"):
                                                // state counts as empty when null or 0, read as a
                                                // 16-bit integer by GetInt16Safe. A row with state 2
                                                // passes this test yet still downgrades its other
                                                // empty-field reports to warnings.
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyMandatoryField))
                                                    if (reader.IsDBNull(fieldInformation.Key) || reader.GetInt16Safe(fieldInformation.Key) == 0)
                                                    {
                                                        if (hasBadStateValue)
                                                            HealthCheckerFeedback.LogTableWarning("sprfls", reader, "Field 'sprfls.state' value is empty but should have a value", "id", "Id", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("sprfls", reader, "Field 'sprfls.state' value is empty but should have a value", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                break;
                                            // The five sc_ numeric cases share one pattern. A
                                            // non-null, non-zero value is compared against a
                                            // minimum of -9 and a maximum of 99. For example, -10
                                            // gives the minimum error, 100 gives the maximum
                                            // error, and 0 is never range-checked. The minimum and
                                            // maximum tests have separate rule flags, so either
                                            // can run alone.
                                            case ("sc_defrec"):
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMinimumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        // data is only used to skip zero and to show the
                                                        // value in the message. The comparison itself is
                                                        // done by FieldValueIsLess against the reader's
                                                        // field at the same ordinal.
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var lowRange = new decimal(-9);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsLess(fieldInformation.Key, lowRange))
                                                            {
                                                                // The limit appears literally in this message as
                                                                // well as in lowRange, so changing the bound means
                                                                // editing both.
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_defrec' value '{data}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                // The maximum test reads the value again on its own,
                                                // because the minimum test may have been disabled.
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMaximumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var highRange = new decimal(99);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsGreater(fieldInformation.Key, highRange))
                                                            {
                                                                // Like the minimum message, the literal 99 here must
                                                                // be kept in step with highRange.
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_defrec' value '{data}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            // Same -9 and 99 checks as sc_defrec, reported under
                                            // sc_defrfd.
                                            case ("sc_defrfd"):
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMinimumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var lowRange = new decimal(-9);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsLess(fieldInformation.Key, lowRange))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_defrfd' value '{data}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMaximumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var highRange = new decimal(99);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsGreater(fieldInformation.Key, highRange))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_defrfd' value '{data}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            // Same -9 and 99 checks, reported under sc_retain.
                                            case ("sc_retain"):
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMinimumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var lowRange = new decimal(-9);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsLess(fieldInformation.Key, lowRange))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_retain' value '{data}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMaximumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var highRange = new decimal(99);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsGreater(fieldInformation.Key, highRange))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_retain' value '{data}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            // Same -9 and 99 checks, reported under sc_retzoom.
                                            case ("sc_retzoom"):
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMinimumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var lowRange = new decimal(-9);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsLess(fieldInformation.Key, lowRange))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_retzoom' value '{data}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMaximumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var highRange = new decimal(99);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsGreater(fieldInformation.Key, highRange))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_retzoom' value '{data}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                break;
                                            // Same -9 and 99 checks, reported under sc_retcred;
                                            // this is the last case, so any other field name in
                                            // selectValues matches no case.
                                            case ("sc_retcred"):
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMinimumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var lowRange = new decimal(-9);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsLess(fieldInformation.Key, lowRange))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_retcred' value '{data}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.OutsideMaximumValidValue))
                                                {
                                                    if (!reader.IsDBNull(fieldInformation.Key))
                                                    {
                                                        var data = reader.GetDecimalSafe(fieldInformation.Key);
                                                        var highRange = new decimal(99);
                                                        if (data != decimal.Zero)
                                                            if (reader.FieldValueIsGreater(fieldInformation.Key, highRange))
                                                            {
                                                                HealthCheckerFeedback.LogTableError("sprfls", reader, $"Field 'sprfls.sc_retcred' value '{data}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", firstError);
                                                                firstError = false;
                                                            }
                                                    }
                                                }
                                                break;
                                        }
                                }
                            }

                            // Runs after the loop ends, whether the rows ran out or the process
                            // was cancelled; the using block then disposes the reader.
                            reader.Close();
                        }
                    }
                    // Logged even when the reader was null or the scan was cancelled, so the start
                    // and end entries for this key stay paired.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.sprfls,Summary,Invalid values");
                }
                #endregion table check

                #region Duplicates

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.sprfls,Summary,Duplicates");
                    // Skipped on a pre-migration check, after cancellation, or when id is absent.
                    // The surrounding start and end times are logged in every case.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");
                        // Groups the whole table by id and returns one row for each id value that
                        // occurs more than once, together with its count. A table with unique ids
                        // returns no rows and logs nothing.
                        using (OleDbDataReader reader = (OleDbDataReader)this.Database.GetDataReader($"SELECT id, count(*) FROM sprfls GROUP BY id HAVING count(*) > 1", "sprfls"))
                        {
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    // One error is logged per repeated id value, not per
                                    // duplicated record.
                                    HealthCheckerFeedback.LogTableError("sprfls", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);
                                    recordCount++;
                                    // recordCount == 0 decides which report is passed as first.
                                    // Since the counter resets at 100000, rows 1, 100001, 200001
                                    // and so on are each passed true.
                                    if (recordCount == 100000) recordCount = 0;
                                }
                                reader.Close();
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.sprfls,Summary,Duplicates");
                }
                #endregion Duplicates

                #region Orphans

                // Two independent parent lookups follow, each guarded by its own field checks and
                // its own timing key.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanValue))
                {
                    // The currency lookup needs sc_currncy in sprfls and xc_curr in zxchg, which
                    // is checked just below before any query runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("sc_currncy"))
                    {
                        HealthCheckerFeedback.LogStartTime($"DHC.Table.sprfls,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");
                        // The parent table's fields are fetched only to confirm the join column
                        // exists. If it does not, the query is skipped but the timing is still
                        // closed.
                        string[] FieldsInRelatedTable = this.Database.GetAllFieldNames("zxchg", "sprfls");
                        if (FieldsInRelatedTable.Contains("xc_curr"))
                        {
                            // The left outer join keeps every child row. Rows where no
                            // zxchg.xc_curr equals sc_currncy come back with a null parent and are
                            // reported. Blank sc_currncy values are excluded, so an unset currency
                            // is not treated as an orphan.
                            using (OleDbDataReader reader = (OleDbDataReader)this.Database.GetDataReader($"SELECT RecNo() as recno, child.* FROM sprfls child LEFT OUTER JOIN zxchg parent on child.sc_currncy == parent.xc_curr where IsNull(parent.xc_curr) and (child.sc_currncy != \"\") ", "sprfls"))
                            {
                                if (reader != null)
                                {
                                    int recordCount = 0;
                                    // Each returned row is already an orphan, so the loop reports
                                    // every row without further tests.
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("sprfls", reader, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{reader["sc_currncy"].ToKeyDisplayText()}'", "id", "Id", recordCount == 0);
                                        recordCount++;
                                        // Same reset as the duplicate loop: rows 1, 100001 and so
                                        // on are passed as first.
                                        if (recordCount == 100000) recordCount = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime($"DHC.Table.sprfls,zxchg,Orphans");
                    }
                    // The account lookup runs only when both sc_account and sc_code exist, because
                    // the query and the message use both.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("sc_account") && FieldNames.Contains("sc_code"))
                    {
                        HealthCheckerFeedback.LogStartTime($"DHC.Table.sprfls,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");
                        string[] FieldsInRelatedTable = this.Database.GetAllFieldNames("sname", "sprfls");
                        // Same guard as the currency lookup, this time for sname.sn_account.
                        if (FieldsInRelatedTable.Contains("sn_account"))
                        {
                            // The join can match only when sc_code is blank, and the where clause
                            // also requires a blank sc_code. So the "account or code not blank"
                            // condition reduces to sc_account being non-blank. Rows with a code
                            // are never reported here. For example, a row with account A1 and a
                            // blank code is reported only if sname has no sn_account equal to A1.
                            using (OleDbDataReader reader = (OleDbDataReader)this.Database.GetDataReader($"SELECT RecNo() as recno, child.* FROM sprfls child LEFT OUTER JOIN sname parent on child.sc_account == parent.sn_account and child.sc_code == \"\" where IsNull(parent.sn_account) and (child.sc_account != \"\" or child.sc_code != \"\") and (child.sc_code == \"\")", "sprfls"))
                            {
                                if (reader != null)
                                {
                                    int recordCount = 0;
                                    while (reader.Read())
                                    {
                                        // The key is shown as account|code; the code half is
                                        // always blank for rows this query returns.
                                        HealthCheckerFeedback.LogTableError("sprfls", reader, $"Referential integrity issue. No matching record can be found in 'sname' for foreign key '{reader["sc_account"].ToKeyDisplayText()}|{reader["sc_code"].ToKeyDisplayText()}'", "id", "Id", recordCount == 0);
                                        recordCount++;
                                        if (recordCount == 100000) recordCount = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime($"DHC.Table.sprfls,sname,Orphans");
                    }
                    // Closes the overall orphan timing key after both lookups, even when neither
                    // lookup applied.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.sprfls,Orphans");
                }

                #endregion Orphans

            }

            // Reached whether or not the table exists, closing the phase opened at the top of the
            // method.
            HealthCheckerFeedback.LogPhaseEnd();
        }



    }

}
