/*
 * Checks the salloc table of a SQL Server company database and reports each problem it finds
 * through HealthCheckerFeedback. One SELECT * scan reads every row once: it first probes decimal
 * columns for values the provider cannot read, then tests date columns for very old dates, then
 * tests listed columns for empty values, unrecognized codes and out-of-range numbers. A grouped
 * query then reports id values that occur more than once. Left-join queries then report rows whose
 * al_account, al_fcurr or al_unique has no match in sname, zxchg or stran. Each check runs only
 * when its DoCheckRule type is enabled and its columns exist, and the shared ProcessCancelled flag
 * is tested before each pass starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region ' Validate salloc table '
        /// <summary>
        /// Takes no input and returns nothing; all findings go to HealthCheckerFeedback. What runs
        /// depends on DoCheckRule, IsPreMigrationHealthCheck and which columns the live table
        /// actually has, so a column absent from salloc silently drops every check that names it.
        /// </summary>
        private void ValidateTable_salloc()
        {
            // Used only as the table name passed to the log calls; the SQL statements and the
            // timing keys spell out salloc themselves, so both must change together if the table
            // name ever changes.
            const string tablename = "salloc";
            // Opens the phase that LogPhaseEnd closes at the end of the method; it is logged
            // before the existence test, so a missing table still produces a matching start and
            // end.
            HealthCheckerFeedback.LogPhaseStart("Table salloc", "salloc", "Allocations");

            // When the table is absent, every check is skipped and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("salloc"))
            {
                // Fetched once and reused: Contains gates each check on the column really
                // existing, and GetArrayIndex turns a name into the ordinal that typed reader
                // calls such as IsDBNull and GetDateTime need. Those ordinals are applied to the
                // SELECT * reader, so they rely on this array listing columns in the same order
                // that query returns them.
                string[] fieldnames = Database.GetAllFieldNames("salloc");
                // Columns read by name at the start of each row; a read that fails with
                // InvalidOperationException marks that column bad for the rest of that row's
                // checks.
                List<string> DecField11 = new List<string>();
                List<string> BitField = new List<string>();
                // Pairs of column ordinal and name for the old-date test; filled only when the
                // MissingDateCheck rule is on.
                List<KeyValuePair<int, string>> DateChkField = new List<KeyValuePair<int, string>>();
                // Pairs of ordinal and name driving the switch below; unlike the other lists these
                // are added whenever the column exists, and each switch case applies its own
                // DoCheckRule test on every row.
                List<KeyValuePair<int, string>> BlankChkField = new List<KeyValuePair<int, string>>();


                // Each decimal column joins DecField11 only when the DateTimeType rule is enabled,
                // so with that rule off no read probing happens and v_BadFields stays empty for
                // every row.
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeType))
                    if (fieldnames.Contains("id"))
                        DecField11.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeType))
                    if (fieldnames.Contains("al_val"))
                        DecField11.Add("al_val");
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeType))
                    if (fieldnames.Contains("al_payflag"))
                        DecField11.Add("al_payflag");
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeType))
                    if (fieldnames.Contains("al_fval"))
                        DecField11.Add("al_fval");
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeType))
                    if (fieldnames.Contains("al_fdec"))
                        DecField11.Add("al_fdec");

                // al_unique is probed for readability but has no case in the switch; apart from
                // this probe it is used only by the stran orphan query.
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeType))
                    if (fieldnames.Contains("al_unique"))
                        DecField11.Add("al_unique");

                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeType))
                    if (fieldnames.Contains("al_adjsv"))
                        DecField11.Add("al_adjsv");


                // These columns get the old-date test; datecreated, datemodified and al_date also
                // appear in the empty-value checks, while al_payday is checked for old dates only.
                if (DoCheckRule(HealthCheckerRuleTypes.MissingDateCheck))
                    if (fieldnames.Contains("datecreated"))
                        DateChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.MissingDateCheck))
                    if (fieldnames.Contains("datemodified"))
                        DateChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.MissingDateCheck))
                    if (fieldnames.Contains("al_date"))
                        DateChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_date"), "al_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.MissingDateCheck))
                    if (fieldnames.Contains("al_payday"))
                        DateChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_payday"), "al_payday"));

                // No rule test here, so this list is non-empty whenever any of these columns
                // exists and the full scan below runs even if every rule is off; each switch case
                // then does nothing.
                if (fieldnames.Contains("id"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("id"), "id"));
                if (fieldnames.Contains("datecreated"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldnames.Contains("datemodified"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldnames.Contains("state"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("state"), "state"));
                if (fieldnames.Contains("al_account"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_account"), "al_account"));
                if (fieldnames.Contains("al_date"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_date"), "al_date"));
                if (fieldnames.Contains("al_type"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_type"), "al_type"));
                if (fieldnames.Contains("al_val"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_val"), "al_val"));
                if (fieldnames.Contains("al_payind"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_payind"), "al_payind"));
                if (fieldnames.Contains("al_payflag"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_payflag"), "al_payflag"));
                if (fieldnames.Contains("al_fval"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_fval"), "al_fval"));
                if (fieldnames.Contains("al_fdec"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_fdec"), "al_fdec"));
                if (fieldnames.Contains("al_adjsv"))
                    BlankChkField.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("al_adjsv"), "al_adjsv"));

                // The scan is skipped only when none of the listed columns exists in the table.
                if (DecField11.Count > 0 || DateChkField.Count > 0 || BlankChkField.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string must match the LogEndTime call exactly for the two to pair;
                    // the end time is logged even when no reader is obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,Summary,Invalid values");
                    // Reads every column of every row in a single forward-only pass; if
                    // GetDataReader returns null the row checks are skipped, but the start and end
                    // times are still logged.
                    SqlDataReader readerInvalidData = Database.GetDataReader("SELECT * FROM [salloc]", "salloc");
                    if (readerInvalidData != null)
                    {
                        // Counts decimal reads, not rows; at 100000 it logs a numbered batch
                        // message and resets. With all seven decimal columns present, a message
                        // appears about every 14,286 rows, since 100000 / 7 ≈ 14,285.7.
                        int v_resuidx = 0;

                        // True until the first finding of the scan is logged, then false for the
                        // rest of the scan; it is passed as the last argument of most log calls.
                        // The old-date messages pass true every time instead.
                        bool v_FirstRow = true;
                        int v_NumberReported = 0;
                        // Holds the text of the last probe read; it is never inspected, because
                        // what matters is only whether the read throws.
                        string v_FieldValue = string.Empty;
                        List<string> v_BadFields;
                        bool v_ShowWarning;

                        // Cancellation is checked before every row, so a cancel stops the scan
                        // between rows and falls through to closing the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && readerInvalidData.Read())
                        {
                            //Check that data in Decimal 11 exists
                            v_BadFields = new List<string>();

                            // Reading through the indexer makes the provider convert each decimal
                            // value here, so a stored value it cannot convert fails in this try
                            // block rather than later in GetDecimalSafe.
                            foreach (string dataField in DecField11)
                            {
                                try
                                {
                                    v_FieldValue = readerInvalidData[dataField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal conversion failure is recognized by
                                    // its message prefix and reported as a likely oversized value;
                                    // any other InvalidOperationException is reported with its own
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Cannot read value from 'salloc." + dataField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", v_FirstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Cannot read value from 'salloc." + dataField + "'. Reason: " + ex.Message + ".", "id", "Id", v_FirstRow);
                                    // Marking the column bad makes the switch skip it for this
                                    // row, so GetDecimalSafe is not called on a value that just
                                    // failed to read and the row gets no second report for it.
                                    v_BadFields.Add(dataField);
                                    v_FirstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // v_BadFields, so its empty-value and range checks still run
                                    // for this row.
                                    HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Cannot read value from 'salloc." + dataField + "'. Reason: " + ex.Message + ".", "id", "Id", v_FirstRow);
                                    v_FirstRow = false;
                                }

                                v_resuidx++;
                                // Example: after 100000 reads the first message says batch 1,
                                // after 200000 reads batch 2, and so on until the scan ends.
                                if (v_resuidx == 100000)
                                {
                                    v_NumberReported++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", v_NumberReported));
                                    v_resuidx = 0;
                                }
                            }


                            //Check for dates
                            foreach (var item in DateChkField)
                            {
                                // Only non-null dates in a year before 1899 go further; any date
                                // in 1899 or later passes silently.
                                if (!readerInvalidData.IsDBNull(item.Key) && readerInvalidData.GetDateTime(item.Key).Year < 1899)
                                {
                                    // The value is read a second time for the comparison and the
                                    // message text.
                                    DateTime dateValue = readerInvalidData.GetDateTime(item.Key);

                                    // Example: a date in 1600 is logged as an error, one in 1820
                                    // as a warning, and one in 1950 is not reported. SQL Server's
                                    // datetime type cannot hold dates before 1753.
                                    if (dateValue.Year < 1753) // Minimum date SQL can store is 01-Jan-1753
                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }


                            //Check that data exists for Blank checks
                            v_ShowWarning = fieldnames.Contains("state") && readerInvalidData["state"].ToString() == "2";
                            // v_ShowWarning, computed just above, turns empty-value reports into
                            // warnings when the row's state reads as "2". The Contains test comes
                            // first, so the state column is read by name only when it exists and a
                            // table without it never throws here.
                            foreach (var item in BlankChkField)
                            {
                                // Columns whose decimal read failed on this row are skipped. For
                                // the rest, the switch picks the test by column name, and every
                                // name added to BlankChkField has a case.
                                if (!v_BadFields.Contains(item.Value))
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // Because && binds tighter than ||, a null id is
                                            // always reported, while an id of 0 is reported only
                                            // when this is not a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ImportantFields))
                                                if (readerInvalidData.IsDBNull(item.Key) || readerInvalidData.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Same pattern in every empty-value case: a row
                                                    // whose state is "2" gets a warning, and any other
                                                    // row gets an error.
                                                    if (v_ShowWarning)
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Field 'salloc.id' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Field 'salloc.id' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    v_FirstRow = false;
                                                }
                                            break;
                                        case "datecreated":
                                            // Empty for a date column means null or equal to
                                            // VariantBlankDate; the same test is used for
                                            // datemodified and al_date.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ImportantFields))
                                                if (readerInvalidData.IsDBNull(item.Key) || readerInvalidData.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (v_ShowWarning)
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Field 'salloc.datecreated' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Field 'salloc.datecreated' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    v_FirstRow = false;
                                                }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ImportantFields))
                                                if (readerInvalidData.IsDBNull(item.Key) || readerInvalidData.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (v_ShowWarning)
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Field 'salloc.datemodified' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Field 'salloc.datemodified' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    v_FirstRow = false;
                                                }
                                            break;
                                        case "state":
                                            // A state of 0 counts as empty. Such a row can never
                                            // have v_ShowWarning set, so its empty state is always
                                            // logged as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ImportantFields))
                                                if (readerInvalidData.IsDBNull(item.Key) || readerInvalidData.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (v_ShowWarning)
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Field 'salloc.state' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Field 'salloc.state' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    v_FirstRow = false;
                                                }
                                            break;
                                        case "al_account":
                                            // For al_account, null or a zero-length string counts
                                            // as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ImportantFields))
                                                if (readerInvalidData.IsDBNull(item.Key) || readerInvalidData.GetStringSafe(item.Key) == "")
                                                {
                                                    if (v_ShowWarning)
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Field 'salloc.al_account' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Field 'salloc.al_account' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    v_FirstRow = false;
                                                }
                                            break;
                                        case "al_date":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ImportantFields))
                                                if (readerInvalidData.IsDBNull(item.Key) || readerInvalidData.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (v_ShowWarning)
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Field 'salloc.al_date' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, "Field 'salloc.al_date' value is empty but should have a value", "id", "Id", v_FirstRow);
                                                    v_FirstRow = false;
                                                }
                                            break;
                                        case "al_type":
                                            // Null values are not tested. The comparison is exact
                                            // and case-sensitive on the string GetStringSafe
                                            // returns, and any other value gives a warning listing
                                            // the seven accepted codes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.HardCodedValues))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                    if (!(readerInvalidData.GetStringSafe(item.Key) == "I" ||
                                                        readerInvalidData.GetStringSafe(item.Key) == "C" ||
                                                        readerInvalidData.GetStringSafe(item.Key) == "A" ||
                                                        readerInvalidData.GetStringSafe(item.Key) == "R" ||
                                                        readerInvalidData.GetStringSafe(item.Key) == "D" ||
                                                        readerInvalidData.GetStringSafe(item.Key) == "F" ||
                                                        readerInvalidData.GetStringSafe(item.Key) == "B"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Unrecognized code '" + readerInvalidData.GetStringSafe(item.Key).ToKeyDisplayText() + "' in field 'salloc." + item.Value + "'. Recognized codes are 'A, B, C, D, F, I, R'", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                            break;
                                        // al_val findings are logged as warnings, while the range
                                        // findings for al_payflag, al_fval, al_fdec and al_adjsv
                                        // are logged as errors.
                                        case "al_val":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    // The bound test itself is done by FieldValueIsLess
                                                    // on the reader; dataValue only feeds the zero guard
                                                    // and the message text. A value of 0 is never
                                                    // reported by any range check in this switch.
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    // Example: -100,000,000,000 lies below
                                                    // -99,999,999,999 and is reported. The upper bound
                                                    // below is 999,999,999,999, which has one more digit
                                                    // than this lower bound.
                                                    decimal minValue = -99_999_999_999M;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, $"Field 'salloc.al_val' value '{dataValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }

                                            // Minimum and maximum are separate rules, so either
                                            // can be enabled alone; each block re-reads the value
                                            // on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    decimal maxValue = 999_999_999_999M;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, $"Field 'salloc.al_val' value '{dataValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }
                                            break;
                                        case "al_payind":
                                            // al_payind accepts A, B, P and F; null is not tested,
                                            // and any other value gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.HardCodedValues))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                    if (!(readerInvalidData.GetStringSafe(item.Key) == "A" ||
                                                        readerInvalidData.GetStringSafe(item.Key) == "B" ||
                                                        readerInvalidData.GetStringSafe(item.Key) == "P" ||
                                                        readerInvalidData.GetStringSafe(item.Key) == "F"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Unrecognized code '" + readerInvalidData.GetStringSafe(item.Key).ToKeyDisplayText() + "' in field 'salloc." + item.Value + "'. Recognized codes are 'A, B, F, P'", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                            break;
                                        case "al_payflag":
                                            // al_payflag gives errors outside -9,999 to 99,999.
                                            // For example, 100,000 trips the maximum test and
                                            // -10,000 trips the minimum test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    decimal minValue = -9999;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, $"Field 'salloc.al_payflag' value '{dataValue}' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    decimal maxValue = 99999;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, $"Field 'salloc.al_payflag' value '{dataValue}' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }
                                            break;
                                        case "al_fval":
                                            // al_fval uses the same bounds as al_val, but it logs
                                            // errors instead of warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    decimal minValue = -99_999_999_999M;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, $"Field 'salloc.al_fval' value '{dataValue}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    decimal maxValue = 999_999_999_999M;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, $"Field 'salloc.al_fval' value '{dataValue}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }
                                            break;
                                        case "al_fdec":
                                            // al_fdec must lie between 0 and 9. With a minimum of
                                            // 0 the zero guard excludes nothing that could fail;
                                            // -1 gives a minimum error and 10 gives a maximum
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    decimal minValue = 0;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, $"Field 'salloc.al_fdec' value '{dataValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    decimal maxValue = 9;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, $"Field 'salloc.al_fdec' value '{dataValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }
                                            break;
                                        case "al_adjsv":
                                            // Up to three rules can report the same al_adjsv
                                            // value. The code test warns for anything other than
                                            // 0, 1 or 2, and the range tests log errors outside 0
                                            // to 9. Example: 5 gives one warning, 12 gives a
                                            // warning and a maximum error, and -1 gives a warning
                                            // and a minimum error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.HardCodedValues))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal fieldValueAsDecimal = readerInvalidData.GetDecimalSafe(item.Key);
                                                    if (fieldValueAsDecimal != 0 && fieldValueAsDecimal != 1 && fieldValueAsDecimal != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(tablename, readerInvalidData, "Unrecognized code '" + fieldValueAsDecimal.ToKeyDisplayText() + "' in field 'salloc." + item.Value + "'. Recognized codes are '0, 1, 2'", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    decimal minValue = 0;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, $"Field 'salloc.al_adjsv' value '{dataValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueRange))
                                                if (!readerInvalidData.IsDBNull(item.Key))
                                                {
                                                    decimal dataValue = readerInvalidData.GetDecimalSafe(item.Key);
                                                    decimal maxValue = 9;
                                                    if (dataValue != 0 && readerInvalidData.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(tablename, readerInvalidData, $"Field 'salloc.al_adjsv' value '{dataValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", v_FirstRow);
                                                        v_FirstRow = false;
                                                    }
                                                }
                                            break;
                                    }
                            }
                        }
                        // Closes the scan reader before the duplicate and orphan queries open
                        // readers of their own.
                        readerInvalidData.Close();
                        readerInvalidData = null;
                    }
                    // Pairs with the LogStartTime call above and runs whether or not a reader was
                    // obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,Summary,Invalid values");
                }


                //Start - Primary Key Checks
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    // The start and end times are logged whenever the rule is on, even when the
                    // query below is skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,Summary,Duplicates");
                    // Skipped for pre-migration checks and after cancellation. Unlike the scan,
                    // the loop below does not re-check cancellation on each row.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        if (fieldnames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per id value that occurs more than once, so each
                            // duplicated id is reported once however many copies exist.
                            SqlDataReader readerDuplicates = Database.GetDataReader("SELECT [id], count(*) FROM [salloc] GROUP BY [id] HAVING count(*) > 1", "salloc");
                            if (readerDuplicates != null)
                            {
                                // A counter rather than a flag: the first-row argument is true for
                                // the 1st, 100,001st, 200,001st report and so on, because the
                                // counter resets at 100000.
                                int v_FirstRow = 0;
                                while (readerDuplicates.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(tablename, readerDuplicates, "Duplicate values '" + readerDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", v_FirstRow == 0);
                                    v_FirstRow++;
                                    if (v_FirstRow == 100000)
                                        v_FirstRow = 0;
                                }
                                readerDuplicates.Close();
                                readerDuplicates = null;
                            }
                        }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,Summary,Duplicates");
                }
                //End - Primary Key Checks



                //Start - OrphanCheck Checks
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanCheck))
                {
                    // Reused by all three orphan queries; each lookup assigns it before use.
                    string sqlStmt = "";

                    // Each lookup tests cancellation before it starts, but not while its rows are
                    // being reported.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fieldnames.Contains("al_account"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,sname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Reads the parent table's columns. The join runs only if the parent
                            // key column exists; otherwise only the start and end times are
                            // logged.
                            string[] sname = Database.GetAllFieldNames("sname", "salloc");
                            if (sname.Contains("sn_account"))
                            {

                                // The LEFT OUTER JOIN with parent IS NULL keeps only child rows
                                // with no matching parent. The <> '' filter drops blank keys, and
                                // under SQL comparison rules a NULL al_account fails that test as
                                // well, so null keys are not reported either.
                                sqlStmt = "SELECT child.* FROM [salloc] child LEFT OUTER JOIN [sname] parent on child.[al_account] = parent.[sn_account] where parent.[sn_account] is null and (child.[al_account] <> '') ";

                                SqlDataReader reader = Database.GetDataReader(sqlStmt, "salloc");
                                if (reader != null)
                                {
                                    int v_resuidx = 0;
                                    while (reader.Read())
                                    {
                                        // Each orphan row is logged as an error showing its key;
                                        // the first-row argument resets every 100000 rows, as in
                                        // the duplicate check.
                                        HealthCheckerFeedback.LogTableError(tablename, reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["al_account"].ToKeyDisplayText() + "'", "id", "Id", v_resuidx == 0);
                                        v_resuidx++;
                                        if (v_resuidx == 100000)
                                            v_resuidx = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,sname,Orphans");
                        }


                    // Same pattern for the currency key: al_fcurr is matched against
                    // zxchg.xc_curr.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fieldnames.Contains("al_fcurr"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,zxchg,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            string[] zxchg = Database.GetAllFieldNames("zxchg", "salloc");
                            if (zxchg.Contains("xc_curr"))
                            {

                                // Example: a row whose al_fcurr has no xc_curr match in zxchg is
                                // reported; a blank or null al_fcurr is not.
                                sqlStmt = "SELECT child.* FROM [salloc] child LEFT OUTER JOIN [zxchg] parent on child.[al_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[al_fcurr] <> '') ";

                                SqlDataReader reader = Database.GetDataReader(sqlStmt, "salloc");
                                if (reader != null)
                                {
                                    int v_resuidx = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError(tablename, reader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + reader["al_fcurr"].ToKeyDisplayText() + "'", "id", "Id", v_resuidx == 0);
                                        v_resuidx++;
                                        if (v_resuidx == 100000)
                                            v_resuidx = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,zxchg,Orphans");
                        }


                    // Same pattern for the numeric al_unique, matched against stran.id.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fieldnames.Contains("al_unique"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.salloc,stran,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            string[] stran = Database.GetAllFieldNames("stran", "salloc");
                            if (stran.Contains("id"))
                            {

                                // For this numeric key the filter is <> 0, so rows with al_unique
                                // equal to 0 or null are never reported as orphans.
                                sqlStmt = "SELECT child.* FROM [salloc] child LEFT OUTER JOIN [stran] parent on child.[al_unique] = parent.[id] where parent.[id] is null and (child.[al_unique] <> (0)) ";

                                SqlDataReader reader = Database.GetDataReader(sqlStmt, "salloc");
                                if (reader != null)
                                {
                                    int v_resuidx = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError(tablename, reader, "Referential integrity issue. No matching record can be found in 'stran' for foreign key '" + reader["al_unique"].ToKeyDisplayText() + "'", "id", "Id", v_resuidx == 0);
                                        v_resuidx++;
                                        if (v_resuidx == 100000)
                                            v_resuidx = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,stran,Orphans");
                        }


                    // Logged once after all three lookups whenever the OrphanCheck rule is on,
                    // even if every lookup was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.salloc,Orphans");
                }
            }
            // Runs on every path, including a missing table or a cancelled process, closing the
            // phase opened at the start of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
