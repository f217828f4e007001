/*
 * Checks the cgline table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback, without changing any data. If the table exists, the method builds lists
 * of columns to check. It then reads every row once to test that values can be read, that dates
 * are not very old, that key values are not empty, that numbers are in range and that codes are
 * known. Grouped queries then look for duplicate keys, and left-join queries look for references
 * with no parent row. DoCheckRule and the shared ProcessCancelled flag gate each stage, and each
 * stage opens and closes its own reader.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs as one feedback phase, opened by LogPhaseStart and closed by LogPhaseEnd at the
        /// end. The phase end is logged on every path, including when cgline does not exist, so a
        /// missing table gives an empty phase with no checks in it.
        /// </summary>
        private void ValidateTable_cgline()
        {
            HealthCheckerFeedback.LogPhaseStart("Table cgline", "cgline", "G.R.N. Lines");

            // Every later step needs the column list, so a missing table skips all value,
            // duplicate and orphan checks and falls straight through to LogPhaseEnd.
            if (Database.DoesTableExist("cgline"))
            {
                // This column list decides which checks are set up. A check is only built for a
                // column named here, so a schema without, for example, ci_lc skips that column's
                // checks silently. Positions in this array are later used as column ordinals on
                // the SELECT * reader.
                string[] lTableFields = Database.GetAllFieldNames("cgline");

                // Columns that are read once per row only to prove the stored value can be read at
                // all. The Valid_char rule turns the whole list on or off, and absent columns are
                // left out. A failure recorded here also keeps the range checks away from that
                // column for the same row.
                List<string> lFieldsWithInvalidRule = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("id")) { lFieldsWithInvalidRule.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_line")) { lFieldsWithInvalidRule.Add("ci_line"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_weight")) { lFieldsWithInvalidRule.Add("ci_weight"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_qtyrcv")) { lFieldsWithInvalidRule.Add("ci_qtyrcv"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_assgnd")) { lFieldsWithInvalidRule.Add("ci_assgnd"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_qtyrel")) { lFieldsWithInvalidRule.Add("ci_qtyrel"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_qtyret")) { lFieldsWithInvalidRule.Add("ci_qtyret"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_qtymat")) { lFieldsWithInvalidRule.Add("ci_qtymat"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_cost")) { lFieldsWithInvalidRule.Add("ci_cost"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_value")) { lFieldsWithInvalidRule.Add("ci_value"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_dcline")) { lFieldsWithInvalidRule.Add("ci_dcline"); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_char) && lTableFields.Contains("ci_lc")) { lFieldsWithInvalidRule.Add("ci_lc"); }

                // Date columns are paired with their position in lTableFields, and that position
                // is passed straight to IsDBNull and GetDateTime as the reader ordinal. This
                // depends on GetAllFieldNames listing columns in the same order that SELECT *
                // returns them. If the two orders differed, the date tests would read a different
                // column.
                List<KeyValuePair<int, string>> lFieldsValidDate = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_DateTime) && lTableFields.Contains("datecreated")) { lFieldsValidDate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("datecreated"), "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_DateTime) && lTableFields.Contains("datemodified")) { lFieldsValidDate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("datemodified"), "datemodified")); }
                if (DoCheckRule(HealthCheckerRuleTypes.Valid_DateTime) && lTableFields.Contains("ci_reldate")) { lFieldsValidDate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_reldate"), "ci_reldate")); }

                // Every column that has a check in the switch below goes in this list, whether or
                // not its rule is on, because each case tests its own rule. Unlike the two lists
                // above, this one includes state and ci_creator. Each pair carries the ordinal
                // used for reading and the name the switch matches on.
                List<KeyValuePair<int, string>> lFieldsToValidate = new List<KeyValuePair<int, string>>();
                if (lTableFields.Contains("id")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("id"), "id")); }
                if (lTableFields.Contains("datecreated")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("datecreated"), "datecreated")); }
                if (lTableFields.Contains("datemodified")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("datemodified"), "datemodified")); }
                if (lTableFields.Contains("state")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("state"), "state")); }
                if (lTableFields.Contains("ci_line")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_line"), "ci_line")); }
                if (lTableFields.Contains("ci_weight")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_weight"), "ci_weight")); }
                if (lTableFields.Contains("ci_qtyrcv")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_qtyrcv"), "ci_qtyrcv")); }
                if (lTableFields.Contains("ci_assgnd")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_assgnd"), "ci_assgnd")); }
                if (lTableFields.Contains("ci_qtyrel")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_qtyrel"), "ci_qtyrel")); }
                if (lTableFields.Contains("ci_qtyret")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_qtyret"), "ci_qtyret")); }
                if (lTableFields.Contains("ci_qtymat")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_qtymat"), "ci_qtymat")); }
                if (lTableFields.Contains("ci_cost")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_cost"), "ci_cost")); }
                if (lTableFields.Contains("ci_value")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_value"), "ci_value")); }
                if (lTableFields.Contains("ci_dcline")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_dcline"), "ci_dcline")); }
                if (lTableFields.Contains("ci_creator")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_creator"), "ci_creator")); }
                if (lTableFields.Contains("ci_lc")) { lFieldsToValidate.Add(new KeyValuePair<int, string>(lTableFields.GetArrayIndex("ci_lc"), "ci_lc")); }

                // The full-table scan runs only if at least one list holds a column.
                // lFieldsToValidate does not look at rules, so the scan still happens whenever any
                // listed column exists, even if every value rule is off; the rows are then read
                // but nothing is reported.
                if (lFieldsWithInvalidRule.Count > 0 || lFieldsValidDate.Count > 0 ||  lFieldsToValidate.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same timing key is passed to LogEndTime after the scan. The pair covers
                    // the whole row loop, and both calls are made even when GetDataReader returns
                    // null and no rows are read.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,Summary,Invalid values");
                    // Reads all columns of every row in a single forward-only pass. Each value
                    // check below works on the current row of this reader, so every row is visited
                    // once and all checks for a row happen before the next Read.
                    SqlDataReader lDataReaderValidChars = Database.GetDataReader("SELECT * FROM [cgline]", "cgline");
                    if (lDataReaderValidChars != null)
                    {
                        // lProcessCount counts single column reads in the readability loop, not
                        // rows, and drives the progress messages. lFirstRecord starts true and is
                        // cleared after an issue is logged through it, so from then on later calls
                        // get false. lBatchNumber numbers the progress messages from 1.
                        int lProcessCount = 0;
                        bool lFirstRecord = true;
                        int lBatchNumber = 0;
                        string lFieldDisplayValue = string.Empty;
                        // Cancellation is checked before each Read, so it takes effect between
                        // rows and never part-way through one. After a cancel the reader is still
                        // closed and the end time is still logged below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && lDataReaderValidChars.Read())
                        {
                            // Holds the columns that threw InvalidOperationException on this row.
                            // The range-check switch skips them, so a value that cannot be read is
                            // reported once, by the catch below, and is not read again by the
                            // range checks. The list is rebuilt empty for every row.
                            List<string> lFieldNamesThatErrored = new List<string>();
                            foreach (string lInvalidFieldName in lFieldsWithInvalidRule)
                            {
                                try
                                {
                                    // Indexing by name and calling ToString makes the provider
                                    // convert the stored value. The resulting string is not
                                    // checked. What matters is that a value the provider cannot
                                    // convert throws here, where the catch blocks can report it.
                                    lFieldDisplayValue = lDataReaderValidChars[lInvalidFieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The case is chosen by the exception text. An
                                    // InvalidOperationException whose message starts with this
                                    // phrase gets a plain hint that the stored value is too large
                                    // for the field. Any other InvalidOperationException is
                                    // reported with its own message. Both identify the row by
                                    // ci_chref and ci_line.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Cannot read value from 'cgline." + lInvalidFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Cannot read value from 'cgline." + lInvalidFieldName + "'. Reason: " + ex.Message + ".", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                    }
                                    // Only this catch adds the column to lFieldNamesThatErrored.
                                    // So only an InvalidOperationException stops the range checks
                                    // from reading that column on this row.
                                    lFieldNamesThatErrored.Add(lInvalidFieldName);
                                    lFirstRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is reported with its message, but the
                                    // column is not added to lFieldNamesThatErrored. The range
                                    // checks below therefore still read that column on this row.
                                    HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Cannot read value from 'cgline." + lInvalidFieldName + "'. Reason: " + ex.Message + ".", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                    lFirstRecord = false;
                                }
                                // The count rises once for each column read, whether or not the
                                // read threw. With all twelve Valid_char columns present, 8333
                                // rows make 99996 reads, so the count reaches 100000 at the fourth
                                // column of row 8334. Resetting to zero makes the message repeat
                                // every 100000 reads.
                                lProcessCount++;
                                if (lProcessCount == 100000)
                                {
                                    // Progress messages come only from this loop. If the
                                    // Valid_char rule is off or none of its columns exist, the
                                    // scan still runs over every row but reports no batch
                                    // messages.
                                    lBatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", lBatchNumber));
                                    lProcessCount = 0;
                                }
                            }

                            // Null dates are skipped, and any year from 1899 onward passes.
                            // Earlier years split at 1753: for example, 1700-05-01 gives an error,
                            // 1850-05-01 gives a warning and 1899-01-01 gives nothing. These
                            // reports identify the row by id, not by ci_chref and ci_line, and
                            // pass true as the last argument every time.
                            foreach (KeyValuePair<int, string> lField in lFieldsValidDate)
                            {
                                if ((!lDataReaderValidChars.IsDBNull(lField.Key)) && lDataReaderValidChars.GetDateTime(lField.Key).Year < 1899)
                                {
                                    // The value is read a second time only to format it as
                                    // dd/MM/yyyy and to split the case on its year.
                                    DateTime lSuspectDate = lDataReaderValidChars.GetDateTime(lField.Key);
                                    // Years before 1753 are outside the range of the SQL Server
                                    // datetime type, so they are reported as errors. Years from
                                    // 1753 to 1898 are only flagged as warnings.
                                    if (lSuspectDate.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Invalid date '" + lSuspectDate.ToString("dd/MM/yyyy") + "' in field '" + lField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Suspect date '" + lSuspectDate.ToString("dd/MM/yyyy") + "' in field '" + lField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Worked out once per row by reading the state column by name. A null
                            // state turns into an empty string through ToString, so it never
                            // equals "2". When true, the empty-value checks below log warnings
                            // instead of errors; range and code checks are not affected.
                            bool isBackOrder = lTableFields.Contains("state") && lDataReaderValidChars["state"].ToString() == "2";
                            // Columns are visited in the order they were added to
                            // lFieldsToValidate. Each case checks its own rule, so turning a rule
                            // off skips those cases without changing the list.
                            foreach (KeyValuePair<int, string> lField in lFieldsToValidate)
                            {
                                // Skipping columns that already threw on this row keeps one bad
                                // value from producing a second report, or a second exception, in
                                // the range checks.
                                if (!lFieldNamesThatErrored.Contains(lField.Value))
                                {
                                    // Each case reads by the ordinal in lField.Key. The name in
                                    // lField.Value only selects the case, and it is also built
                                    // into some of the messages.
                                    switch (lField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Valid_Not_Empty))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only when this is not a pre-migration
                                                // check. For example, id 0 is accepted in a
                                                // pre-migration run and reported in any other run.
                                                if (lDataReaderValidChars.IsDBNull(lField.Key) || (lDataReaderValidChars.GetInt32Safe(lField.Key) == 0 && IsPreMigrationHealthCheck == false))
                                                {
                                                    // Rows flagged by isBackOrder get a warning and all
                                                    // other rows get an error. The message text and key
                                                    // columns are the same either way; only the severity
                                                    // changes.
                                                    if (isBackOrder)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Field 'cgline.id' value is empty but should have a value", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.id' value is empty but should have a value", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                    }
                                                    // Once any issue has been reported, lFirstRecord
                                                    // stays false for the rest of the scan. Every later
                                                    // call, on this row or any following row, receives
                                                    // false.
                                                    lFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Valid_Not_Empty))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate. So a stored value matching
                                                // VariantBlankDate is reported just like a missing
                                                // one.
                                                if (lDataReaderValidChars.IsDBNull(lField.Key) || lDataReaderValidChars.GetDateTime(lField.Key) == VariantBlankDate)
                                                {
                                                    if (isBackOrder)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Field 'cgline.datecreated' value is empty but should have a value", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.datecreated' value is empty but should have a value", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                    }
                                                    lFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Valid_Not_Empty))
                                            {
                                                // Uses the same emptiness test as datecreated,
                                                // including the VariantBlankDate comparison and the
                                                // isBackOrder severity switch.
                                                if (lDataReaderValidChars.IsDBNull(lField.Key) || lDataReaderValidChars.GetDateTime(lField.Key) == VariantBlankDate)
                                                {
                                                    if (isBackOrder)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Field 'cgline.datemodified' value is empty but should have a value", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.datemodified' value is empty but should have a value", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                    }
                                                    lFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Valid_Not_Empty))
                                            {
                                                // state is read as a 16-bit integer through
                                                // GetInt16Safe, and null or zero counts as empty.
                                                // Any other number passes this check.
                                                if (lDataReaderValidChars.IsDBNull(lField.Key) || lDataReaderValidChars.GetInt16Safe(lField.Key) == 0)
                                                {
                                                    if (isBackOrder)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Field 'cgline.state' value is empty but should have a value", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.state' value is empty but should have a value", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                    }
                                                    lFirstRecord = false;
                                                }
                                            }
                                            break;
                                        case "ci_line":
                                            // Each numeric column has a lower and an upper bound,
                                            // and each bound has its own rule. Nulls are skipped,
                                            // and zero is skipped before FieldValueIsLess is
                                            // called, so only non-zero stored values are compared.
                                            // lValue is used only for the zero test and the
                                            // message text. For example, a ci_line of -1000000
                                            // lies below -999999 and is logged if FieldValueIsLess
                                            // reports it as lower.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    // The bound also appears as literal text in the
                                                    // message. Changing a limit means changing both the
                                                    // number and the message string.
                                                    decimal lLessThanValue = -999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_line' value '" + lValue.ToString() + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            // The upper-bound check reads the value again on its
                                            // own. It runs even if the lower check has already
                                            // reported this column, though a single value cannot
                                            // normally break both bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    // ci_line and ci_dcline share the bounds -999999 and
                                                    // 9999999, so the upper limit has one more digit
                                                    // than the lower one.
                                                    decimal lGreaterThanValue = 9999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_line' value '" + lValue.ToString() + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ci_weight and ci_lc are the only numeric columns whose
                                        // out-of-range values are logged as warnings, with
                                        // messages about "expected" limits. Every other numeric
                                        // column logs an error about "allowed" limits.
                                        case "ci_weight":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    // For ci_weight, values from -99999 to 999999 are
                                                    // expected. A weight of 1000000 would be reported as
                                                    // a warning if FieldValueIsGreater reports it as
                                                    // higher.
                                                    decimal lLessThanValue = -99999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Field 'cgline.ci_weight' value '" + lValue.ToString() + "' is less than the expected minimum value '-99999' for this field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Field 'cgline.ci_weight' value '" + lValue.ToString() + "' is greater than the expected maximum value '999999' for this field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ci_qtyrcv, ci_assgnd, ci_qtyrel, ci_qtyret and ci_qtymat
                                        // all use the limits -99999999 and 999999999 and all log
                                        // errors. They differ only in the column name in the
                                        // messages.
                                        case "ci_qtyrcv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    // The lower limit has eight digits and the upper
                                                    // limit has nine. For example, -100000000 falls
                                                    // below the limit, while 999999999 is at the upper
                                                    // limit itself.
                                                    decimal lLessThanValue = -99999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_qtyrcv' value '" + lValue.ToString() + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_qtyrcv' value '" + lValue.ToString() + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ci_assgnd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lLessThanValue = -99999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_assgnd' value '" + lValue.ToString() + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_assgnd' value '" + lValue.ToString() + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ci_qtyrel":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lLessThanValue = -99999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_qtyrel' value '" + lValue.ToString() + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_qtyrel' value '" + lValue.ToString() + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ci_qtyret":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lLessThanValue = -99999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_qtyret' value '" + lValue.ToString() + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_qtyret' value '" + lValue.ToString() + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ci_qtymat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lLessThanValue = -99999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_qtymat' value '" + lValue.ToString() + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_qtymat' value '" + lValue.ToString() + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ci_cost, ci_value and ci_lc use -99999999999 and
                                        // 999999999999. These are beyond the 32-bit int range, so
                                        // the literals are long values converted implicitly to
                                        // decimal.
                                        case "ci_cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lLessThanValue = -99999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_cost' value '" + lValue.ToString() + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 999999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_cost' value '" + lValue.ToString() + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ci_value uses exactly the same limits and severity as
                                        // ci_cost; only the column name in the messages differs.
                                        case "ci_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lLessThanValue = -99999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_value' value '" + lValue.ToString() + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 999999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_value' value '" + lValue.ToString() + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ci_dcline uses the same limits as ci_line.
                                        case "ci_dcline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lLessThanValue = -999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_dcline' value '" + lValue.ToString() + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 9999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cgline", lDataReaderValidChars, "Field 'cgline.ci_dcline' value '" + lValue.ToString() + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ci_creator":
                                            // Nulls are skipped. An empty string and the three
                                            // listed codes pass. Anything else returned by
                                            // GetStringSafe is reported as a warning. The
                                            // comparisons use plain string inequality, so they are
                                            // ordinal and case-sensitive against whatever
                                            // GetStringSafe returns.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidIfValueInListOfIncludedValues))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    string lFieldValue = lDataReaderValidChars.GetStringSafe(lField.Key);
                                                    if (lFieldValue != "" && lFieldValue != "DRCPT" && lFieldValue != "DGRN" && lFieldValue != "DPOP")
                                                    {
                                                        // The rejected value goes through ToKeyDisplayText
                                                        // before it is put in the message. The list of
                                                        // recognized codes is written out in the message by
                                                        // hand.
                                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Unrecognized code '" + lFieldValue.ToKeyDisplayText() + "' in field 'cgline." + lField.Value + "'. Recognized codes are '[Empty], DGRN, DPOP, DRCPT'", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ci_lc values outside -99999999999 to 999999999999 are
                                        // logged as warnings, the same severity as ci_weight.
                                        case "ci_lc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Less_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lLessThanValue = -99999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsLess(lField.Key, lLessThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Field 'cgline.ci_lc' value '" + lValue.ToString() + "' is less than the expected minimum value '-99999999999' for this field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Greater_Than))
                                            {
                                                if (!lDataReaderValidChars.IsDBNull(lField.Key))
                                                {
                                                    decimal lValue = lDataReaderValidChars.GetDecimalSafe(lField.Key);
                                                    decimal lGreaterThanValue = 999999999999;
                                                    if (lValue != 0 && lDataReaderValidChars.FieldValueIsGreater(lField.Key, lGreaterThanValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cgline", lDataReaderValidChars, "Field 'cgline.ci_lc' value '" + lValue.ToString() + "' is greater than the expected maximum value '999999999999' for this field", "ci_chref|ci_line", "GRN Reference|Line Number", lFirstRecord);
                                                        lFirstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed when the loop ends, whether it stopped at the end of the data or
                        // on cancellation, and before any later query is opened. Every later check
                        // opens its own reader and closes it the same way.
                        lDataReaderValidChars.Close();
                        lDataReaderValidChars = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,Summary,Invalid values");
                }
                // The duplicate checks run whether or not the value scan ran, but each one first
                // checks cancellation. The timing pair is logged whenever the rule is on, even if
                // both checks are skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,Summary,Duplicates");
                    // Needs both key columns. The grouped query returns one row for each ci_chref
                    // and ci_line pair that appears more than once. For example, three records
                    // sharing one pair give a single report, not three.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && lTableFields.Contains("ci_chref") && lTableFields.Contains("ci_line"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader lDataReaderDuplicates = Database.GetDataReader(@"SELECT [ci_chref],[ci_line], count(*) FROM [cgline] GROUP BY [ci_chref],[ci_line] HAVING count(*) > 1", "cgline");
                        if (lDataReaderDuplicates != null)
                        {
                            // Here lFirstRecord is a counter, not a flag. True is passed for the
                            // first row and again each time the counter wraps at 100000: for rows
                            // 1, 100001 and 200001.
                            int lFirstRecord = 0;
                            // This loop does not check ProcessCancelled, so once the query
                            // returns, all duplicate groups are read and reported.
                            while (lDataReaderDuplicates.Read())
                            {
                                // The rows come from the grouped query, so only the two key
                                // columns and the count can be read. GetExpression is given the
                                // same pipe-separated column list that is used as the key.
                                HealthCheckerFeedback.LogTableError("cgline", lDataReaderDuplicates, "Duplicate values '" + lDataReaderDuplicates.GetExpression("ci_chref|ci_line") + "' found in 'ci_chref|ci_line'. This should be unique.", "ci_chref|ci_line", "GRN Reference|Line Number", (lFirstRecord == 0));
                                lFirstRecord++;
                                if (lFirstRecord == 100000)
                                {
                                    lFirstRecord = 0;
                                }
                            }
                            lDataReaderDuplicates.Close();
                            lDataReaderDuplicates = null;
                        }
                    }

                    // Skipped in pre-migration runs, the same flag that stops a zero id from being
                    // reported above. Repeated id values are grouped and reported with id as the
                    // key column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && lTableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader lDataReaderDuplicates = Database.GetDataReader(@"SELECT [id], count(*) FROM [cgline] GROUP BY [id] HAVING count(*) > 1", "cgline");
                        if (lDataReaderDuplicates != null)
                        {
                            int lFirstRecord = 0;
                            while (lDataReaderDuplicates.Read())
                            {
                                // The key passed here is id alone, labelled "Id", because the
                                // grouped rows hold no other columns.
                                HealthCheckerFeedback.LogTableError("cgline", lDataReaderDuplicates, "Duplicate values '" + lDataReaderDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (lFirstRecord == 0));
                                lFirstRecord++;
                                if (lFirstRecord == 100000)
                                {
                                    lFirstRecord = 0;
                                }
                            }
                            lDataReaderDuplicates.Close();
                            lDataReaderDuplicates = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,Summary,Duplicates");
                }


                // Each orphan check is a left outer join from cgline to one parent table. A child
                // with no matching parent leaves the parent's key null. Child rows with an empty
                // key are excluded, so a blank reference is not treated as broken. Each check
                // needs the child column in cgline and the parent column in the parent table.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && lTableFields.Contains("ci_chref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,cghead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // If the parent table lacks the parent column, the query is not run and
                        // only the timing entries for this check are logged.
                        string[] lTableFields2 = Database.GetAllFieldNames("cghead", "cgline");
                        if (lTableFields2.Contains("ch_ref"))
                        {
                            // Returns whole child rows so that LogTableError can identify each one
                            // by ci_chref and ci_line. Null child keys also drop out, because NULL
                            // <> '' is not true in SQL.
                            SqlDataReader lDataReader = Database.GetDataReader(@"SELECT child.* FROM [cgline] child LEFT OUTER JOIN [cghead] parent on child.[ci_chref] = parent.[ch_ref] where parent.[ch_ref] is null and (child.[ci_chref] <> '') ", "cgline");
                            if (lDataReader != null)
                            {
                                int lFirstRecord = 0;
                                while (lDataReader.Read())
                                {
                                    // Uses the same counter as the duplicate loops, so true is
                                    // passed for the first orphan and again after every 100000.
                                    // The message shows the broken reference through
                                    // ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("cgline", lDataReader, "Referential integrity issue. No matching record can be found in 'cghead' for foreign key '" + lDataReader["ci_chref"].ToKeyDisplayText() + "'", "ci_chref|ci_line", "GRN Reference|Line Number", (lFirstRecord == 0));
                                    lFirstRecord++;
                                    if (lFirstRecord == 100000) { lFirstRecord = 0; }
                                }
                                lDataReader.Close();
                                lDataReader = null;
                            }
                        }
                        // The end time is logged whether or not the parent column existed, so it
                        // always pairs with the LogStartTime above.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,cghead,Orphans");
                    }

                    // Checks ci_account against pn_account in pname, with the same empty-key
                    // exclusion. Rows are still identified by ci_chref and ci_line, not by the
                    // account.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && lTableFields.Contains("ci_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] lTableFields2 = Database.GetAllFieldNames("pname", "cgline");
                        if (lTableFields2.Contains("pn_account"))
                        {
                            SqlDataReader lDataReader = Database.GetDataReader(@"SELECT child.* FROM [cgline] child LEFT OUTER JOIN [pname] parent on child.[ci_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[ci_account] <> '') ", "cgline");
                            if (lDataReader != null)
                            {
                                int lFirstRecord = 0;
                                while (lDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cgline", lDataReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + lDataReader["ci_account"].ToKeyDisplayText() + "'", "ci_chref|ci_line", "GRN Reference|Line Number", (lFirstRecord == 0));
                                    lFirstRecord++;
                                    if (lFirstRecord == 100000) { lFirstRecord = 0; }
                                }
                                lDataReader.Close();
                                lDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,pname,Orphans");
                    }

                    // Both child columns must exist, and both parent columns must exist in cstwh.
                    // The join matches on the pair, so a row is an orphan when cstwh has no row
                    // with both values. This can happen even if cname holds the ci_cnref value and
                    // cware holds the ci_bkware value separately.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && lTableFields.Contains("ci_cnref") && lTableFields.Contains("ci_bkware"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,cstwh,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] lTableFields2 = Database.GetAllFieldNames("cstwh", "cgline");
                        if (lTableFields2.Contains("cs_ref") && lTableFields2.Contains("cs_whar"))
                        {
                            // A child row is left out when either part of the pair is empty. A
                            // null parent cs_ref after the join means no row matched on both
                            // columns.
                            SqlDataReader lDataReader = Database.GetDataReader(@"SELECT child.* FROM [cgline] child LEFT OUTER JOIN [cstwh] parent on child.[ci_cnref] = parent.[cs_ref] and child.[ci_bkware] = parent.[cs_whar] where parent.[cs_ref] is null and (child.[ci_cnref] <> '' and child.[ci_bkware] <> '') ", "cgline");
                            if (lDataReader != null)
                            {
                                int lFirstRecord = 0;
                                while (lDataReader.Read())
                                {
                                    // The foreign key is shown as the two values joined with a
                                    // pipe, in the same order as the join columns.
                                    HealthCheckerFeedback.LogTableError("cgline", lDataReader, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + lDataReader["ci_cnref"].ToKeyDisplayText() + "|" + lDataReader["ci_bkware"].ToKeyDisplayText() + "'", "ci_chref|ci_line", "GRN Reference|Line Number", (lFirstRecord == 0));
                                    lFirstRecord++;
                                    if (lFirstRecord == 100000) { lFirstRecord = 0; }
                                }
                                lDataReader.Close();
                                lDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,cstwh,Orphans");
                    }

                    // Checks the warehouse code on its own against cware. A row can pass here and
                    // still be reported by the cstwh pair check above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && lTableFields.Contains("ci_bkware"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] lTableFields2 = Database.GetAllFieldNames("cware", "cgline");
                        if (lTableFields2.Contains("cw_code"))
                        {
                            SqlDataReader lDataReader = Database.GetDataReader(@"SELECT child.* FROM [cgline] child LEFT OUTER JOIN [cware] parent on child.[ci_bkware] = parent.[cw_code] where parent.[cw_code] is null and (child.[ci_bkware] <> '') ", "cgline");
                            if (lDataReader != null)
                            {
                                int lFirstRecord = 0;
                                while (lDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cgline", lDataReader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + lDataReader["ci_bkware"].ToKeyDisplayText() + "'", "ci_chref|ci_line", "GRN Reference|Line Number", (lFirstRecord == 0));
                                    lFirstRecord++;
                                    if (lFirstRecord == 100000) { lFirstRecord = 0; }
                                }
                                lDataReader.Close();
                                lDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,cware,Orphans");
                    }

                    // Checks ci_cnref on its own against cname, separately from the cstwh pair
                    // check that also uses this column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && lTableFields.Contains("ci_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] lTableFields2 = Database.GetAllFieldNames("cname", "cgline");
                        if (lTableFields2.Contains("cn_ref"))
                        {
                            SqlDataReader lDataReader = Database.GetDataReader(@"SELECT child.* FROM [cgline] child LEFT OUTER JOIN [cname] parent on child.[ci_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[ci_cnref] <> '') ", "cgline");
                            if (lDataReader != null)
                            {
                                int lFirstRecord = 0;
                                while (lDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cgline", lDataReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + lDataReader["ci_cnref"].ToKeyDisplayText() + "'", "ci_chref|ci_line", "GRN Reference|Line Number", (lFirstRecord == 0));
                                    lFirstRecord++;
                                    if (lFirstRecord == 100000) { lFirstRecord = 0; }
                                }
                                lDataReader.Close();
                                lDataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,cname,Orphans");
                    }

                    // Logged whenever the orphan rule is on, even if every check above was skipped
                    // because of missing columns or cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,Orphans");
                }
            }
            // Reached on every path: a missing table, a cancelled run or a full run.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
