/*
 * Scans the adpout table of a SQL Server company database for bad data and reports each problem
 * through HealthCheckerFeedback. It runs inside a feedback phase labelled "ECB Payment Details".
 * First it builds three field lists from the columns that actually exist, each filtered by
 * DoCheckRule: decimals to read, dates to age-check, and indexed fields to check per field. Then
 * one pass over every row applies those checks and logs errors or warnings. A separate grouped
 * query then reports duplicate ids. The firstError flag is shared across all checks of the scan,
 * so only the first logged row is marked as the first error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks one table from start to end inside a single feedback phase. If the table does not
        /// exist, only the phase start and end are logged. Otherwise the invalid-value scan runs
        /// when at least one field list is non-empty. The duplicate check runs after it when its
        /// rule is on. Both timed sections are wrapped in LogStartTime/LogEndTime pairs that use
        /// the same key string.
        /// </summary>
        private void ValidateTable_adpout()
        {
            // Add a feedback phase for the table
            HealthCheckerFeedback.LogPhaseStart("Table adpout", "adpout", "ECB Payment Details");

            // Perform basic field validation
            if (Database.DoesTableExist("adpout"))
            {
                // Column names of adpout. Every check below tests membership here first, so a
                // column that is absent in an older schema is skipped instead of making the reader
                // throw.
                string[] tableFields = Database.GetAllFieldNames("adpout", "");
                // Names only, because these fields are read by name through ToString purely to see
                // whether the provider can convert the stored decimal.
                List<string> invalidValueFields = new List<string>();
                // Each pair holds the position of the field within tableFields and its name. The
                // position is later passed straight to IsDBNull and GetDateTime as a reader
                // ordinal, so this relies on SELECT * returning columns in the same order as
                // GetAllFieldNames.
                List<KeyValuePair<int, string>> invalidDateValueFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list is filled without any rule check. The rule
                // for each field is tested per row inside the switch below, so one field can be
                // subject to several rules, such as a minimum and a maximum.
                List<KeyValuePair<int, string>> invalidValueFieldsIndexed = new List<KeyValuePair<int, string>>();

                // Check decimals
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("id")) invalidValueFields.Add("id");
                // Each decimal column is added only if it exists and the CheckInvalidValues rule
                // is on. With the rule off this list stays empty and the conversion test is
                // skipped entirely.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("au_home")) invalidValueFields.Add("au_home");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("au_fcval")) invalidValueFields.Add("au_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("au_fcdec")) invalidValueFields.Add("au_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("au_fcrate")) invalidValueFields.Add("au_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("au_postgrp")) invalidValueFields.Add("au_postgrp");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("au_payid")) invalidValueFields.Add("au_payid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("au_batchid")) invalidValueFields.Add("au_batchid");

                // Check dates
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && tableFields.Contains("datecreated")) invalidDateValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                // The date fields use the OldDates rule. Keys come from GetArrayIndex, which keeps
                // the ordinal aligned with the column order read from the table.
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && tableFields.Contains("datemodified")) invalidDateValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && tableFields.Contains("au_ecbpayd")) invalidDateValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_ecbpayd"), "au_ecbpayd"));
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && tableFields.Contains("au_pstdate")) invalidDateValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_pstdate"), "au_pstdate"));

                // Check indexed fields
                if (tableFields.Contains("id")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                if (tableFields.Contains("au_psort")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_psort"), "au_psort"));
                if (tableFields.Contains("au_home")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_home"), "au_home"));
                if (tableFields.Contains("au_fcval")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_fcval"), "au_fcval"));
                if (tableFields.Contains("au_fcdec")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_fcdec"), "au_fcdec"));
                if (tableFields.Contains("au_fcrate")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_fcrate"), "au_fcrate"));
                if (tableFields.Contains("au_postgrp")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_postgrp"), "au_postgrp"));
                if (tableFields.Contains("au_payid")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_payid"), "au_payid"));
                if (tableFields.Contains("au_batchid")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_batchid"), "au_batchid"));
                if (tableFields.Contains("au_bic")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_bic"), "au_bic"));
                if (tableFields.Contains("au_iban")) invalidValueFieldsIndexed.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("au_iban"), "au_iban"));

                // If every rule left all three lists empty, no row read is needed, so the whole
                // scan and its timing entry are skipped.
                if (invalidValueFields.Count > 0 || invalidDateValueFields.Count > 0 || invalidValueFieldsIndexed.Count > 0)
                {
                    // Phase message shown before the long table read, updated later by the batch
                    // messages.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.adpout,Summary,Invalid values");

                    // Reads every row and column of the table in one forward-only pass. When
                    // GetDataReader returns null, nothing is checked, but the end time below is
                    // still logged.
                    SqlDataReader tableReader = this.Database.GetDataReader("SELECT * FROM [adpout]", "adpout", "");
                    if (tableReader != null)
                    {
                        // Number of progress batches reported so far. It is shown in the phase
                        // message as the batch number.
                        int currentBatchProgress = 0;
                        // Passed as the last argument of the table-error calls. It is cleared
                        // after the first problem logged by any check in this scan, so only that
                        // first entry is flagged as first.
                        bool firstError = true;
                        // Counts toward the next progress message. It is reset to zero whenever it
                        // reaches 100,000.
                        int counter = 0;
                        // Holds the last value read by the conversion test. It is only assigned,
                        // never inspected, because the read itself is the test.
                        string currentString = string.Empty;
                        // Cancellation is checked once per row, before the next Read, so a cancel
                        // stops the scan between rows and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
                        {
                            // Fields whose decimal value could not be converted in this row. The
                            // indexed checks skip them so they do not read the same value again.
                            // canBeVB0, set next, is true only when the table has a state column
                            // and this row's state reads as "2". In that case the empty-value
                            // checks log warnings instead of errors.
                            List<string> fieldsInError = new List<string>();

                            // Distinguish between records that haven't been used yet and compansate date for these
                            bool canBeVB0 = tableFields.Contains("state") && tableReader["state"].ToString() == "2";

                            // Check for decimal conversion errors
                            foreach (string field in invalidValueFields)
                            {
                                // ToString forces the provider to materialise the decimal, which
                                // is where an out-of-range stored value raises an exception.
                                try
                                {
                                    // Reading by name, not by ordinal, means a column order
                                    // mismatch cannot affect this test.
                                    currentString = tableReader[field].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The provider's decimal overflow message is recognised by its
                                    // prefix and reported with a plainer explanation. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("adpout", tableReader, "Cannot read value from 'adpout." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("adpout", tableReader, "Cannot read value from 'adpout." + field + "'. Reason: " + e.Message + ".", "id", "Id", firstError);
                                    // Only this catch records the field. That makes the switch
                                    // below skip its range checks for this row, which would
                                    // otherwise read the same unreadable value again.
                                    fieldsInError.Add(field);
                                    // Once any problem has been logged, later problems in the scan
                                    // are no longer marked as the first error.
                                    firstError = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exception types are logged with their message.
                                    // Processing then moves on to the next field.
                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, "Cannot read value from 'adpout." + field + "'. Reason: " + e.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }

                                // Report to the health check form that a certain amount of records has been read
                                counter++;
                                // The counter advances once for each field tested in this loop.
                                // For example, with eight decimal fields, a batch message appears
                                // after every 12,500 rows.
                                if (counter == 100000)
                                {
                                    // Batch numbers start at 1, so the first message reads "batch
                                    // 1".
                                    currentBatchProgress += 1;
                                    // Replaces the phase message so the user sees that the scan is
                                    // still progressing.
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", currentBatchProgress));
                                    // Resetting keeps the comparison an exact equality. Without
                                    // it, only one batch would ever be reported.
                                    counter = 0;
                                }
                            }

                            // Check for old dates
                            foreach (KeyValuePair<int, string> field in invalidDateValueFields)
                            {
                                // A null date is never flagged. Only a year before 1899 reaches
                                // the inner test, so a date of 1899 or later is accepted silently.
                                if (!tableReader.IsDBNull(field.Key) && tableReader.GetDateTime(field.Key).Year < 1899)
                                {
                                    // The value is read again here so that it can be formatted in
                                    // the message.
                                    DateTime dt = tableReader.GetDateTime(field.Key);
                                    // 1753 is the earliest year the SQL Server datetime type can
                                    // hold. For example, 1752-12-31 is logged as an error,
                                    // 1850-06-01 as a warning for a suspect date, and 1899-01-01
                                    // is not reported.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("adpout", tableReader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("adpout", tableReader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check indexed fields
                            foreach (KeyValuePair<int, string> field in invalidValueFieldsIndexed)
                            {
                                // Fields listed in fieldsInError after a decimal conversion
                                // failure in this row are not checked again.
                                if (fieldsInError.Contains(field.Value)) continue;
                                // Each case tests its own rule before reading anything, so a
                                // disabled rule costs no reads for that field.
                                switch (field.Value)
                                {
                                    // The id counts as empty when it is null, or when it is zero
                                    // and this is not a pre-migration check. During a
                                    // pre-migration check a zero id is therefore accepted.
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull))
                                        {
                                            // Check ID as it's indexed
                                            if (tableReader.IsDBNull(field.Key) || (tableReader.GetInt32Safe(field.Key) == 0 && IsPreMigrationHealthCheck == false))
                                            {
                                                // Rows whose state is "2" get a warning instead of
                                                // an error. Both branches then clear firstError.
                                                if (canBeVB0) HealthCheckerFeedback.LogTableWarning("adpout", tableReader, "Field 'adpout.id' value is empty but should have a value", "id", "Id", firstError);
                                                else HealthCheckerFeedback.LogTableError("adpout", tableReader, "Field 'adpout.id' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        // A null date, or one equal to VariantBlankDate, counts as
                                        // empty. Any other date passes, whatever its age.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull))
                                        {
                                            if (tableReader.IsDBNull(field.Key) || tableReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (canBeVB0) HealthCheckerFeedback.LogTableWarning("adpout", tableReader, "Field 'adpout.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                else HealthCheckerFeedback.LogTableError("adpout", tableReader, "Field 'adpout.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        // Same emptiness test as datecreated: null, or equal to
                                        // VariantBlankDate.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull))
                                        {
                                            if (tableReader.IsDBNull(field.Key) || tableReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (canBeVB0) HealthCheckerFeedback.LogTableWarning("adpout", tableReader, "Field 'adpout.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                else HealthCheckerFeedback.LogTableError("adpout", tableReader, "Field 'adpout.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        // A state that is null or zero counts as empty.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNull))
                                        {
                                            if (tableReader.IsDBNull(field.Key) || tableReader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (canBeVB0) HealthCheckerFeedback.LogTableWarning("adpout", tableReader, "Field 'adpout.state' value is empty but should have a value", "id", "Id", firstError);
                                                else HealthCheckerFeedback.LogTableError("adpout", tableReader, "Field 'adpout.state' value is empty but should have a value", "id", "Id", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "au_psort":
                                        // The au_psort format is checked only when the value is
                                        // non-null and non-empty. An empty string is never
                                        // reported.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckFormatOfTextualData))
                                        {
                                            // Check au_psort indexed
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                string currValue = tableReader.GetStringSafe(field.Key);
                                                if (!string.IsNullOrEmpty(currValue))
                                                {
                                                    // The pattern is not anchored, so it matches
                                                    // anywhere in the value. For example, "12-34-56"
                                                    // passes, and so does "x12-34-56y". Only a value
                                                    // that contains no run of the form NN-NN-NN is
                                                    // warned about.
                                                    Regex r = new Regex(@"[0-9]{2}-[0-9]{2}-[0-9]{2}");
                                                    if (!r.IsMatch(currValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("adpout", tableReader, "Field 'adpout.au_psort' value '" + currValue + "' does not match the expected pattern for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // For the range checks, a null or zero value is never
                                    // reported. Any other value outside -99,999,999,999 to
                                    // 999,999,999,999 is logged as an error.
                                    case "au_home":
                                        // Check minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal minValue = -99_999_999_999;
                                                // FieldValueIsLess is given the ordinal and the
                                                // limit, so the comparison is made by that helper
                                                // rather than on currValue. currValue is only used
                                                // in the message.
                                                if (currValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_home' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currValue, minValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }

                                        // Check maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal maxValue = 999_999_999_999;
                                                // For example, 1,000,000,000,000 exceeds
                                                // 999,999,999,999 and is logged as an error. The
                                                // limit in this message is written as a literal, so
                                                // it must be changed by hand together with maxValue.
                                                if (currValue != 0 && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_home' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", currValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Uses the same range as au_home: -99,999,999,999 to
                                    // 999,999,999,999. Values outside it are logged as errors.
                                    case "au_fcval":
                                        // Check minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal minValue = -99_999_999_999;
                                                if (currValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_fcval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currValue, minValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }

                                        // Check maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal maxValue = 999_999_999_999;
                                                if (currValue != 0 && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_fcval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", currValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_fcdec":
                                        // Check minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                // The allowed range is 0 to 9. Because zero is
                                                // skipped, only negative values can fail the minimum
                                                // test. For example, -1 fails the minimum and 10
                                                // fails the maximum.
                                                decimal minValue = 0;
                                                if (currValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currValue, minValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }

                                        // Check maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal maxValue = 9;
                                                if (currValue != 0 && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", currValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // The au_fcrate checks log warnings rather than errors, and
                                    // their messages say "expected" instead of "allowed". The
                                    // range is -9,999,999,999 to 99,999,999,999.
                                    case "au_fcrate":
                                        // Check minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal minValue = -9_999_999_999;
                                                if (currValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("adpout", tableReader, String.Format("Field 'adpout.au_fcrate' value '{0}' is less than the expected minimum value '{1}' for this field", currValue, minValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }

                                        // Check maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal maxValue = 99_999_999_999;
                                                if (currValue != 0 && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("adpout", tableReader, String.Format("Field 'adpout.au_fcrate' value '{0}' is greater than the expected maximum value '{1}' for this field", currValue, maxValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // The allowed range is -9,999 to 99,999. For example, -10,000
                                    // and 100,000 are both logged as errors, and 0 is never
                                    // checked.
                                    case "au_postgrp":
                                        // Check minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal minValue = -9_999;
                                                if (currValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_postgrp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currValue, minValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }

                                        // Check maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal maxValue = 99_999;
                                                if (currValue != 0 && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_postgrp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", currValue, maxValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Uses the same -99,999,999,999 to 999,999,999,999 range as
                                    // au_home. Out-of-range values are logged as errors.
                                    case "au_payid":
                                        // Check minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal minValue = -99_999_999_999;
                                                if (currValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_payid' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currValue, minValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }

                                        // Check maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal maxValue = 999_999_999_999;
                                                if (currValue != 0 && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_payid' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", currValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Same range and severity as au_payid.
                                    case "au_batchid":
                                        // Check minimum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal minValue = -99_999_999_999;
                                                if (currValue != 0 && tableReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_batchid' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currValue, minValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }

                                        // Check maximum value
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValues))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                decimal currValue = tableReader.GetDecimalSafe(field.Key);
                                                decimal maxValue = 999_999_999_999;
                                                if (currValue != 0 && tableReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", tableReader, String.Format("Field 'adpout.au_batchid' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", currValue), "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_bic":
                                        // Check BIC format
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckFormatOfTextualData))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                string currValue = tableReader.GetStringSafe(field.Key);
                                                if (!string.IsNullOrEmpty(currValue))
                                                {
                                                    // Expects six letters, then a letter or a digit from
                                                    // 2 to 9, then a letter other than O or a digit,
                                                    // then an optional block of three letters or digits.
                                                    // Trailing spaces are allowed, so a space-padded
                                                    // value still matches. For example, "AAAABBCC" and
                                                    // "AAAABBCCXXX" pass, while "AAAABB1C" and any
                                                    // lowercase value fail, since the match is
                                                    // case-sensitive.
                                                    Regex r = new Regex(@"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$");
                                                    if (!r.IsMatch(currValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("adpout", tableReader, "Field 'adpout.au_bic' value '" + currValue + "' does not match the expected pattern for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case "au_iban":
                                        // Check IBAN format
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckFormatOfTextualData))
                                        {
                                            if (!tableReader.IsDBNull(field.Key))
                                            {
                                                string currValue = tableReader.GetStringSafe(field.Key);
                                                if (!string.IsNullOrEmpty(currValue))
                                                {
                                                    // Expects two uppercase letters, two digits, then 1
                                                    // to 30 letters or digits in either case. Trailing
                                                    // spaces are allowed. For example, "GB12ABC" passes,
                                                    // while "gb12ABC" and "GB1A" fail. Only the shape is
                                                    // checked, not the check digits.
                                                    Regex r = new Regex(@"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$");
                                                    if (!r.IsMatch(currValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("adpout", tableReader, "Field 'adpout.au_iban' value '" + currValue + "' does not match the expected pattern for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether it finished all rows or
                        // stopped on cancellation.
                        tableReader.Close();
                        tableReader = null;
                    }

                    // Closes the timing entry opened with the same key before the scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.adpout,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // The timing entry is logged whenever the rule is on, even when the check
                    // itself is skipped by the conditions below.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.adpout,Summary,Duplicates");
                    // Skipped after a cancellation, during a pre-migration check, or when the
                    // table has no id column.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The database does the grouping, so only id values that appear more than
                        // once come back, one row per value.
                        SqlDataReader tableReader = this.Database.GetDataReader("SELECT [id], count(*) FROM [adpout] GROUP BY [id] HAVING count(*) > 1", "adpout", "");
                        if (tableReader != null)
                        {
                            int counter = 0;
                            while (tableReader.Read())
                            {
                                // (counter == 0) flags the first duplicate as the first error.
                                // Each duplicate id is reported once, however many rows share it.
                                HealthCheckerFeedback.LogTableError("adpout", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (counter == 0));
                                counter++;
                                // After 100,000 reported duplicates the counter returns to zero,
                                // so the next entry is flagged as first again. Cancellation is not
                                // checked inside this loop.
                                if (counter == 100000) counter = 0;
                            }
                            tableReader.Close();
                            tableReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.adpout,Summary,Duplicates");
                }
            }

            // End the phase in the feedback system
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
