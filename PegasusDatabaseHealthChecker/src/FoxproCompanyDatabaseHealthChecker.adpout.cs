/*
 * Validates the rows of the adpout table and reports bad values through HealthCheckerFeedback,
 * wrapped in one phase that opens first and always closes last. From the table's column names and
 * the rules enabled through DoCheckRule, it builds three field lists: fields to read, date fields
 * to check for age, and fields to check for mandatory values, ranges and patterns. A single
 * forward-only reader then walks every row, and the per-row checks use ordinals from those lists,
 * shifted by one for the record-number column the query puts first. A separate grouped query then
 * reports repeated id values. Both passes stop early once the feedback result says the process was
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs in a fixed order: the row scan comes first, then the duplicate query, then the
        /// phase close. Columns that do not exist are left out of every list, so the method adapts
        /// to older or partial table layouts without failing on a missing column name.
        /// </summary>
        private void ValidateTable_adpout()
        {
            // Opens the feedback phase that LogPhaseEnd at the bottom closes; that close runs even
            // when the table is absent, so every start is paired with an end.
            HealthCheckerFeedback.LogPhaseStart("Table adpout", "adpout", "ECB Payment Details");

            // When the table does not exist, nothing is read and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("adpout"))
            {
                // Only run the query below if we have fields to check.
                String[] fieldNames = Database.GetAllFieldNames("adpout");
                // Fields of interest that we want to check for data patterns. 
                var fieldsToCheckForPatterns = new List<string>();
                // Built but never filled or read in this method, so it has no effect on any check
                // below.
                var fieldsToCheckForMaximumAndMinimumValues = new List<string>();
                // Date fields whose age is checked on every row. Each key is the column's position
                // in fieldNames plus one, because the scan query puts recno in front of the real
                // columns. For example, if datecreated is third in fieldNames (index 2), its
                // reader ordinal is 3.
                var importantFieldsToDisplayInError = new List<KeyValuePair<Int32, String>>();

                // DoCheckRule is asked again for each field. The fields added here are only read
                // as text on each row, to find values the provider cannot convert; a failed read
                // drops that field from the row's later checks.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule) && fieldNames.Contains("id"))
                    fieldsToCheckForPatterns.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule) && fieldNames.Contains("au_home"))
                    fieldsToCheckForPatterns.Add("au_home");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule) && fieldNames.Contains("au_fcval"))
                    fieldsToCheckForPatterns.Add("au_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule) && fieldNames.Contains("au_fcdec"))
                    fieldsToCheckForPatterns.Add("au_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule) && fieldNames.Contains("au_fcrate"))
                    fieldsToCheckForPatterns.Add("au_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule) && fieldNames.Contains("au_postgrp"))
                    fieldsToCheckForPatterns.Add("au_postgrp");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule) && fieldNames.Contains("au_payid"))
                    fieldsToCheckForPatterns.Add("au_payid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule) && fieldNames.Contains("au_batchid"))
                    fieldsToCheckForPatterns.Add("au_batchid");

                // These date checks depend on CheckMaximumMinimumRule, not on a date rule. Only
                // columns that exist are added, so GetArrayIndex always finds the name it is
                // given.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumMinimumRule) && fieldNames.Contains("datecreated"))
                    importantFieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumMinimumRule) && fieldNames.Contains("datemodified"))
                    importantFieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumMinimumRule) && fieldNames.Contains("au_ecbpayd"))
                    importantFieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_ecbpayd") + 1, "au_ecbpayd"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumMinimumRule) && fieldNames.Contains("au_pstdate"))
                    importantFieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_pstdate") + 1, "au_pstdate"));

                // Every listed column that exists goes in here whatever rules are enabled; each
                // switch case below then asks DoCheckRule itself, for every row. The ordinal again
                // adds one to skip the leading recno column.
                var fieldsToDisplayInError = new List<KeyValuePair<Int32, String>>();
                if (fieldNames.Contains("id")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("au_psort")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_psort") + 1, "au_psort"));
                if (fieldNames.Contains("au_home")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_home") + 1, "au_home"));
                if (fieldNames.Contains("au_fcval")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_fcval") + 1, "au_fcval"));
                if (fieldNames.Contains("au_fcdec")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_fcdec") + 1, "au_fcdec"));
                if (fieldNames.Contains("au_fcrate")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_fcrate") + 1, "au_fcrate"));
                if (fieldNames.Contains("au_postgrp")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_postgrp") + 1, "au_postgrp"));
                if (fieldNames.Contains("au_payid")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_payid") + 1, "au_payid"));
                if (fieldNames.Contains("au_batchid")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_batchid") + 1, "au_batchid"));
                if (fieldNames.Contains("au_bic")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_bic") + 1, "au_bic"));
                if (fieldNames.Contains("au_iban")) fieldsToDisplayInError.Add(new KeyValuePair<Int32, String>(fieldNames.GetArrayIndex("au_iban") + 1, "au_iban"));

                // Because fieldsToDisplayInError fills whenever any of its columns exists, the
                // full row scan runs for nearly any layout of this table, even when every rule is
                // off.
                if (fieldsToCheckForPatterns.Count > 0 || importantFieldsToDisplayInError.Count > 0 || fieldsToDisplayInError.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing label here must match the one passed to LogEndTime after the
                    // scan. The end time is logged even when no reader could be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.adpout,Summary,Invalid values");

                    // Note: Just add to adpout/nqpaytype the recno count and also the rest of the fieleds in front of adpout.*
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM adpout", "adpout");
                    // When GetDataReader returns null, the scan is skipped without an error of its
                    // own, and timing still closes below.
                    if (reader != null)
                    {
                        // Counts field reads in the pattern loop, not rows: it goes up once for
                        // each pattern field on each row. With all eight pattern fields present,
                        // the batch message fires every 12,500 rows.
                        int recordsProcessedBatch = 0;
                        // Shared by every check in the scan. It is true until the first table
                        // error or warning is logged, then false for the rest of the pass; it is
                        // passed as the last argument of each log call. The date checks pass a
                        // literal true instead.
                        bool firstRowError = true;
                        // Numbers the progress messages: 1 for the first 100,000 counted reads, 2
                        // for the next, and so on.
                        int batchCount = 0;
                        string val = String.Empty;
                        // Cancellation is checked before each row is read, so a cancel stops the
                        // scan at a row boundary and leaves the rest of the table unchecked.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Filled fresh for each row, so a field that failed to read on one row
                            // is still checked on the next.
                            var fieldsToNotCheckWhenPathTypeFails = new List<String>();
                            // Now - loop through rows and field names and add any non null values to the array.
                            foreach (String fieldName in fieldsToCheckForPatterns)
                            {
                                // Reading through the indexer with ToString turns the value to
                                // text; any provider conversion failure shows up here as an
                                // exception instead of later inside a typed getter.
                                try
                                {
                                    val = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // The provider message prefix is matched as text to pick a
                                    // friendlier explanation for oversized decimals. Any other
                                    // InvalidOperationException logs the raw message.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("adpout", reader, "Cannot read value from 'adpout." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRowError);
                                    else
                                        HealthCheckerFeedback.LogTableError("adpout", reader, "Cannot read value from 'adpout." + fieldName + "'. Reason: " + ioex.Message + ".", "id", "Id", firstRowError);
                                    // Only an InvalidOperationException excludes the field from
                                    // this row's later checks. A failure caught by the general
                                    // handler is logged but the field is still checked below.
                                    fieldsToNotCheckWhenPathTypeFails.Add(fieldName);
                                    firstRowError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Cannot read value from 'adpout." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstRowError);
                                    firstRowError = false;
                                }

                                // Advanced after each read attempt, whether it succeeded or
                                // failed.
                                recordsProcessedBatch++;
                                // Hack to allow logging of info of file when files get really large.
                                // 100000 is the sweet spot! 
                                if (recordsProcessedBatch == 100000)
                                {
                                    // The counter resets to zero, so the message repeats every
                                    // 100,000 counted reads and does not build up.
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    recordsProcessedBatch = 0;
                                }
                            }

                            // Runs for each row, apart from the mandatory, range and pattern
                            // checks. A date older than 1899 is reported: for example 1700 is an
                            // error, 1850 a warning, and 1899 or later nothing.
                            foreach (KeyValuePair<Int32, String> keyValuePair in importantFieldsToDisplayInError)
                            {
                                // The short-circuit keeps null values away from GetDateTime, which
                                // would throw on them.
                                if (!reader.IsDBNull(keyValuePair.Key) && reader.GetDateTime(keyValuePair.Key).Year < 1899)
                                {
                                    DateTime dateValue = reader.GetDateTime(keyValuePair.Key);
                                    // Years 1753 to 1898 are only warnings. Anything earlier is an
                                    // error, as the message says dates before 01/01/1753 are not
                                    // allowed.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("adpout", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("adpout", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Compares the state column as text, so only a value whose string form
                            // is exactly "2" counts. When true, the four missing-value checks log
                            // warnings instead of errors; range and pattern checks are not
                            // affected.
                            Boolean isRowProcessedState = (fieldNames.Contains("state") && reader["state"].ToString() == "2");

                            // Do not flag errors for records that have already been processed.
                            foreach (KeyValuePair<Int32, String> keyValuePair in fieldsToDisplayInError)
                            {
                                // Uses the field name recorded by the pattern loop for this row,
                                // so a value that already failed to read is not read again by a
                                // typed getter here.
                                if (fieldsToNotCheckWhenPathTypeFails.Contains(keyValuePair.Value)) continue; // ignore fields that could not be read, we have logged them earlier.

                                // Each case first asks DoCheckRule for its rule and tests IsDBNull
                                // before any typed read. A column with no case here would be
                                // skipped without a message.
                                switch (keyValuePair.Value)
                                {
                                    case "id":
                                        // id counts as missing when it is null, or when it is zero
                                        // outside a pre-migration check.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckIfMandatoryRule))
                                        {
                                            // && binds tighter than ||, so this reads as null OR
                                            // (zero AND not pre-migration). A null id is always
                                            // flagged; a zero id is flagged only when
                                            // IsPreMigrationHealthCheck is false.
                                            if (reader.IsDBNull(keyValuePair.Key) || reader.GetDecimalSafe(keyValuePair.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // State is <> 2.... print error but nothing can be done.
                                                if (isRowProcessedState)
                                                    HealthCheckerFeedback.LogTableWarning("adpout", reader, "Field 'adpout.id' value is empty but should have a value", "id", "Id", firstRowError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.id' value is empty but should have a value", "id", "Id", firstRowError);
                                                firstRowError = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckIfMandatoryRule))
                                        {
                                            // A date equal to VariantBlankDate counts as empty
                                            // just like a null, so a blank-date placeholder is
                                            // reported the same way.
                                            if (reader.IsDBNull(keyValuePair.Key) || reader.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                            {
                                                // State is <> 2.... print error but nothing can be done.
                                                if (isRowProcessedState)
                                                    HealthCheckerFeedback.LogTableWarning("adpout", reader, "Field 'adpout.datecreated' value is empty but should have a value", "id", "Id", firstRowError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.datecreated' value is empty but should have a value", "id", "Id", firstRowError);
                                                firstRowError = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckIfMandatoryRule))
                                        {
                                            if (reader.IsDBNull(keyValuePair.Key) || reader.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                            {
                                                // State is <> 2.... print error but nothing can be done.
                                                if (isRowProcessedState)
                                                    HealthCheckerFeedback.LogTableWarning("adpout", reader, "Field 'adpout.datemodified' value is empty but should have a value", "id", "Id", firstRowError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.datemodified' value is empty but should have a value", "id", "Id", firstRowError);
                                                firstRowError = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckIfMandatoryRule))
                                        {
                                            // A state of 0 is treated as missing. A row whose
                                            // state is 0 is never "2", so this case always logs an
                                            // error, never a warning.
                                            if (reader.IsDBNull(keyValuePair.Key) || reader.GetInt16Safe(keyValuePair.Key) == 0)
                                            {
                                                // State is <> 2.... print error but nothing can be done.
                                                if (isRowProcessedState)
                                                    HealthCheckerFeedback.LogTableWarning("adpout", reader, "Field 'adpout.state' value is empty but should have a value", "id", "Id", firstRowError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.state' value is empty but should have a value", "id", "Id", firstRowError);
                                                firstRowError = false;
                                            }
                                        }
                                        break;
                                    case "au_psort":
                                        // This pattern check logs a warning, not an error, and
                                        // empty strings are skipped.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                // The regex has no anchors, so a value passes if the
                                                // NN-NN-NN sequence appears anywhere in it:
                                                // "12-34-56" and "ab12-34-567" both pass, while
                                                // "12-3456" is reported.
                                                string value = reader.GetStringSafe(keyValuePair.Key);
                                                // Check format (format NN-NN-NN, 6 digits in three pairs - e.g. 12-34-56)
                                                if (!string.IsNullOrEmpty(value) && !Regex.IsMatch(value, "[0-9]{2}-[0-9]{2}-[0-9]{2}"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("adpout", reader, "Field 'adpout.au_psort' value '" + value + "' does not match the expected pattern for this field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_home":
                                        // The minimum and maximum checks are controlled by two
                                        // separate rules, so either one can run without the other,
                                        // and each reads the value on its own.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMinimumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                // A zero value skips the range test; only nonzero
                                                // values go to FieldValueIsLess, which compares the
                                                // field at that ordinal with the bound.
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimumDecimalValue = -99999999999M;
                                                // With a minimum of -99999999999 and a maximum of
                                                // 999999999999, the allowed range is not symmetric:
                                                // the minimum has one digit fewer. A value of
                                                // -100000000000 is reported, while 999999999999
                                                // passes.
                                                if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, minimumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_home' value '" + value + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        // Same shape as the minimum check, using
                                        // FieldValueIsGreater and the upper bound; an out-of-range
                                        // value logs a table error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMaximumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximumDecimalValue = 999999999999M;
                                                if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, maximumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_home' value '" + value + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_fcval":
                                        // Same bounds and error level as au_home: -99999999999 up
                                        // to 999999999999.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMinimumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimumDecimalValue = -99999999999M;
                                                if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, minimumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_fcval' value '" + value + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMaximumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximumDecimalValue = 999999999999M;
                                                if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, maximumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_fcval' value '" + value + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_fcdec":
                                        // The allowed range here is 0 to 9 inclusive. A value of
                                        // 10 or -1 is reported, and 0 is never tested because of
                                        // the value != 0 guard.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMinimumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                // With a minimum of zero and the value != 0 guard,
                                                // only negative values can reach the comparison.
                                                decimal minimumDecimalValue = 0M;
                                                if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, minimumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_fcdec' value '" + value + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMaximumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximumDecimalValue = 9M;
                                                if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, maximumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_fcdec' value '" + value + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_fcrate":
                                        // The bounds are -9999999999 up to 99999999999, and unlike
                                        // the fields around it, a breach logs a warning instead of
                                        // an error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMinimumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimumDecimalValue = -9999999999M;
                                                if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, minimumDecimalValue))
                                                {
                                                    // Logged as a warning with "expected" wording, so a
                                                    // rate outside these bounds does not count as a
                                                    // table error.
                                                    HealthCheckerFeedback.LogTableWarning("adpout", reader, "Field 'adpout.au_fcrate' value '" + value + "' is less than the expected minimum value '-9999999999' for this field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMaximumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximumDecimalValue = 99999999999M;
                                                if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, maximumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("adpout", reader, "Field 'adpout.au_fcrate' value '" + value + "' is greater than the expected maximum value '99999999999' for this field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_postgrp":
                                        // The allowed range is -9999 to 99999. For example -10000
                                        // and 100000 are reported, and 0 is never tested.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMinimumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimumDecimalValue = -9999M;
                                                if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, minimumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_postgrp' value '" + value + "' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMaximumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximumDecimalValue = 99999M;
                                                if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, maximumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_postgrp' value '" + value + "' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_payid":
                                        // Same bounds and error level as au_home: -99999999999 up
                                        // to 999999999999.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMinimumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimumDecimalValue = -99999999999M;
                                                if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, minimumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_payid' value '" + value + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMaximumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximumDecimalValue = 999999999999M;
                                                if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, maximumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_payid' value '" + value + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_batchid":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMinimumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimumDecimalValue = -99999999999M;
                                                if (value != 0 && reader.FieldValueIsLess(keyValuePair.Key, minimumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_batchid' value '" + value + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckDataMaximumRangeRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal value = reader.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximumDecimalValue = 999999999999M;
                                                if (value != 0 && reader.FieldValueIsGreater(keyValuePair.Key, maximumDecimalValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("adpout", reader, "Field 'adpout.au_batchid' value '" + value + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_bic":
                                        // Checked only when the pattern rule is on; a mismatch is
                                        // a warning, and null or empty values are skipped.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                // The pattern is anchored and requires six letters,
                                                // then one letter or digit from 2 to 9, then one
                                                // letter other than O or a digit, then an optional
                                                // group of three letters or digits. Trailing spaces
                                                // are allowed, so fixed-width padded values still
                                                // match. Lowercase letters fail.
                                                string value = reader.GetStringSafe(keyValuePair.Key);
                                                // Check format of the field /^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1}$/ ===
                                                if (!string.IsNullOrEmpty(value) && !Regex.IsMatch(value, "^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("adpout", reader, "Field 'adpout.au_bic' value '" + value + "' does not match the expected pattern for this field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "au_iban":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckPatternRule))
                                        {
                                            if (!reader.IsDBNull(keyValuePair.Key))
                                            {
                                                // Two capital letters, two digits, then 1 to 30
                                                // letters or digits. Trailing spaces are allowed as
                                                // padding, but spaces inside the value are not, so a
                                                // grouped "GB12 ABCD 1234" is reported.
                                                string value = reader.GetStringSafe(keyValuePair.Key);
                                                // Check format of the field /^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30}$/ ===
                                                if (!string.IsNullOrEmpty(value) && !Regex.IsMatch(value, "^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("adpout", reader, "Field 'adpout.au_iban' value '" + value + "' does not match the expected pattern for this field", "id", "Id", firstRowError);
                                                    firstRowError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // Closing the reader here frees it before the duplicate query opens its
                        // own reader on the same table.
                        reader.Close();
                        reader = null;
                    }
                    // Closes the timing started before the scan, using the same label.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.adpout,Summary,Invalid values");
                }

                // Timing for this phase is logged whenever the rule is enabled, even when the
                // inner conditions skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateValuesRule))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.adpout,Summary,Duplicates");
                    // SEARCH FOR DUPLICATES ====
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // Skipped after a cancel, during a pre-migration check, or when the table
                        // has no id column.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row for each id value that appears more than once. For
                        // example, ids 5, 5, 5 and 7 give a single row for 5, so each repeated
                        // value is reported once, not once per copy.
                        OleDbDataReader reader1 = Database.GetDataReader("SELECT id, count(*) FROM adpout GROUP BY id HAVING count(*) > 1", "adpout");
                        if (reader1 != null)
                        {
                            // Only controls the first-row flag: it is true for the first duplicate
                            // and again after every 100,000, because the counter wraps to zero.
                            int batchCount = 0;
                            while (reader1.Read())
                            {
                                // The value is read by column name through GetExpression, and the
                                // reader passed to the log call is the grouped one, not a row of
                                // adpout.
                                HealthCheckerFeedback.LogTableError("adpout", reader1, "Duplicate values '" + reader1.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCount == 0);
                                batchCount++;
                                // Resetting to zero means the true flag appears again on
                                // duplicates 100,001, 200,001 and so on.
                                if (batchCount == 100000)
                                {
                                    batchCount = 0;
                                }
                            }
                            reader1.Close();
                            reader1 = null;
                        }
                    }
                    // Matches the start-time label used above, so the duplicates phase timing is
                    // closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.adpout,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start, whether or not the table existed or a reader
            // could be opened.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
