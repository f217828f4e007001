/*
 * Checks each row of the FoxPro table webp60 and reports problems through HealthCheckerFeedback,
 * inside one phase opened at the start and closed at the end even when the table is absent. The
 * table's own field names decide which checks are built, so a column the table lacks is left out,
 * and most check types are also gated by DoCheckRule. One full scan reads every row once and
 * applies numeric readability checks, very-old-date checks and per-field empty or range checks.
 * Within a row, a field that fails to read as a decimal is skipped by that row's later checks.
 * Separate grouped and joined queries then report duplicate id values and w6_ref values with no
 * matching wname.wn_ref.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        #region User-defined

        /// <summary>
        /// Runs the enabled checks in a fixed order: invalid values, then duplicates, then orphans.
        /// Each stage looks at HealthCheckerFeedback.Result.ProcessCancelled, so a cancel stops
        /// later reading while the end-time and phase-end calls still run.
        /// </summary>
        private void ValidateTable_webp60()
        {
            // The phase opened here is closed by LogPhaseEnd at the end of the method, which runs
            // whether or not the table exists, so the two calls stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table webp60", "webp60", "P60 History");

            // When webp60 is missing, nothing is checked or reported for it beyond the empty
            // phase.
            if (Database.DoesTableExist("webp60"))
            {
                // Every check below is keyed to this column list, and positions in it are used to
                // work out ordinals in the scan reader.
                string[] fieldNames = Database.GetAllFieldNames("webp60", "");

                #region Create Lists

                // Numeric checks
                List<string> NumericChecks = new List<string>();
                // A numeric field is added only when the CheckNumericField rule is on and the
                // column exists. These fields are read as text during the scan purely to catch
                // values the provider cannot convert, and they are looked up on the reader by
                // name.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericField))
                {
                    if (fieldNames.Contains("id")) NumericChecks.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericField))
                {
                    if (fieldNames.Contains("w6_grspay")) NumericChecks.Add("w6_grspay");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericField))
                {
                    if (fieldNames.Contains("w6_taxpay")) NumericChecks.Add("w6_taxpay");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericField))
                {
                    if (fieldNames.Contains("w6_nipay")) NumericChecks.Add("w6_nipay");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericField))
                {
                    if (fieldNames.Contains("w6_ep_pubid")) NumericChecks.Add("w6_ep_pubid");
                }

                // Date checks
                List<KeyValuePair<int, string>> DateChecks = new List<KeyValuePair<int, string>>();
                // Each date entry pairs a reader ordinal with the column name. The ordinal is the
                // field's position in fieldNames plus one because the scan query puts recno before
                // all table columns; for example, if datecreated sits at position 1, its reader
                // ordinal is 2.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateTimeField))
                {
                    if (fieldNames.Contains("datecreated")) DateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateTimeField))
                {
                    if (fieldNames.Contains("datemodified")) DateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateTimeField))
                {
                    if (fieldNames.Contains("w6_p60date")) DateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_p60date") + 1, "w6_p60date"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateTimeField))
                {
                    if (fieldNames.Contains("w6_ep_date")) DateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_ep_date") + 1, "w6_ep_date"));
                }

                // Expressions
                List<KeyValuePair<int, string>> MakeExpressions = new List<KeyValuePair<int, string>>();
                // The expression list is built without a rule test; the rule for each field is
                // tested inside the switch during the scan. Ordinals use the same plus-one offset
                // as the date list.
                if (fieldNames.Contains("id")) MakeExpressions.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) MakeExpressions.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) MakeExpressions.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) MakeExpressions.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("w6_ref")) MakeExpressions.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_ref") + 1, "w6_ref"));
                if (fieldNames.Contains("w6_grspay")) MakeExpressions.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_grspay") + 1, "w6_grspay"));
                if (fieldNames.Contains("w6_taxpay")) MakeExpressions.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_taxpay") + 1, "w6_taxpay"));
                if (fieldNames.Contains("w6_nipay")) MakeExpressions.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_nipay") + 1, "w6_nipay"));
                #endregion

                // The scan runs only when at least one list has entries, so with all three empty
                // no row is read and no invalid-value timing is logged.
                if (NumericChecks.Count > 0 || DateChecks.Count > 0 || MakeExpressions.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values");

                    // The same key string is passed to LogEndTime after the scan, which pairs the
                    // two timings.
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.webp60,Summary,Invalid values");

                    // RecNo() returns FoxPro's record number as column 0, ahead of all table
                    // columns; this shifts every ordinal in DateChecks and MakeExpressions by one.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM webp60", "webp60", "");

                    // A null reader skips the scan, but the end time below is still logged.
                    if (reader != null)
                    {
                        // count tallies numeric field reads across all rows and q numbers the
                        // progress batches. firstInList starts true and stays false for the rest
                        // of the scan once any numeric or expression message is logged.
                        int count = 0;
                        bool firstInList = true;
                        int q = 0;
                        string v = string.Empty;

                        // The cancel flag is tested before each Read, so a cancel stops at the
                        // next row and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // SkipFields is rebuilt for each row, so a field that failed to read
                            // in one row is still checked in the next.
                            List<string> SkipFields = new List<string>();

                            #region Numeric Checks

                            foreach (var field in NumericChecks)
                            {
                                try
                                {
                                    // Reading the value as text forces the provider to convert it.
                                    // The string itself is not used afterwards; what matters is
                                    // whether the read throws.
                                    v = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The decimal-conversion message marks a stored value too
                                    // large for the column, which gets its own explanatory text;
                                    // any other InvalidOperationException reports its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("webp60", reader, $"Cannot read value from 'webp60.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstInList);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("webp60", reader, $"Cannot read value from 'webp60.{field}'. Reason: {ex.Message}.", "id", "Id", firstInList);
                                    }
                                    // Adding the field here keeps this row's expression checks
                                    // from reading the same value again.
                                    SkipFields.Add(field);
                                    firstInList = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // SkipFields, so its expression checks in this row still run.
                                    HealthCheckerFeedback.LogTableError("webp60", reader, $"Cannot read value from 'webp60.{field}'. Reason: {ex.Message}.", "id", "Id", firstInList);
                                    firstInList = false;
                                }

                                // The counter advances once per numeric field per row, not once
                                // per row. With five numeric fields a batch message appears every
                                // 20,000 rows, and with none no batch message is logged.
                                count++;
                                if (count == 100000)
                                {
                                    q++;
                                    // q starts at zero, so the first message reads "batch 1" after
                                    // 100000 field reads.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", q));
                                    count = 0;
                                }
                            }

                            #endregion

                            #region Date Checks

                            foreach (var field in DateChecks)
                            {
                                // Only non-null dates before 1899 reach the year test. For
                                // example, a year of 1750 logs an error, 1850 logs a warning and
                                // 1900 logs nothing.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime date = reader.GetDateTime(field.Key);
                                    // Years from 1753 to 1898 give warnings, and earlier years
                                    // give errors.
                                    if (date.Year < 1753)
                                    {
                                        // Date messages always pass true for the first-in-list
                                        // argument and leave firstInList unchanged.
                                        HealthCheckerFeedback.LogTableError("webp60", reader, $"Invalid date '{date:dd/MM/yyyy}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("webp60", reader, $"Suspect date '{date:dd/MM/yyyy}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            #endregion

                            #region Expression Checks

                            // A row whose state text is "2" turns every empty-field error below
                            // into a warning. The column is read by name, so the existence test
                            // comes first to avoid reading a missing column.
                            bool bIsEstimate = (fieldNames.Contains("state") && reader["state"].ToString() == "2");
                            foreach (var expression in MakeExpressions)
                            {
                                // Fields that threw InvalidOperationException in this row are
                                // skipped here.
                                if (!SkipFields.Contains(expression.Value))
                                {
                                    // Checking individual fields depending on predefined rules
                                    switch (expression.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldEmpty))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported, while a zero id is reported only
                                                // outside a pre-migration check.
                                                if (reader.IsDBNull(expression.Key) || reader.GetDecimalSafe(expression.Key) == 0.0m && !IsPreMigrationHealthCheck)
                                                {
                                                    if (bIsEstimate) HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.id' value is empty but should have a value", "id", "Id", firstInList);
                                                    else HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.id' value is empty but should have a value", "id", "Id", firstInList);
                                                    firstInList = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldEmpty))
                                            {
                                                // Both null and a value equal to VariantBlankDate
                                                // count as empty.
                                                if (reader.IsDBNull(expression.Key) || reader.GetDateTime(expression.Key) == VariantBlankDate)
                                                {
                                                    if (bIsEstimate) HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.datecreated' value is empty but should have a value", "id", "Id", firstInList);
                                                    else HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.datecreated' value is empty but should have a value", "id", "Id", firstInList);
                                                    firstInList = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldEmpty))
                                            {
                                                if (reader.IsDBNull(expression.Key) || reader.GetDateTime(expression.Key) == VariantBlankDate)
                                                {
                                                    if (bIsEstimate) HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.datemodified' value is empty but should have a value", "id", "Id", firstInList);
                                                    else HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.datemodified' value is empty but should have a value", "id", "Id", firstInList);
                                                    firstInList = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldEmpty))
                                            {
                                                // A zero state counts as empty, as well as a null
                                                // one.
                                                if (reader.IsDBNull(expression.Key) || reader.GetInt16Safe(expression.Key) == 0)
                                                {
                                                    if (bIsEstimate) HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.state' value is empty but should have a value", "id", "Id", firstInList);
                                                    else HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.state' value is empty but should have a value", "id", "Id", firstInList);
                                                    firstInList = false;
                                                }
                                            }
                                            break;
                                        case "w6_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldEmpty))
                                            {
                                                // Null or an empty string counts as empty.
                                                if (reader.IsDBNull(expression.Key) || reader.GetStringSafe(expression.Key) == "")
                                                {
                                                    if (bIsEstimate) HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.w6_ref' value is empty but should have a value", "id", "Id", firstInList);
                                                    else HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.w6_ref' value is empty but should have a value", "id", "Id", firstInList);
                                                    firstInList = false;
                                                }
                                            }
                                            break;
                                        case "w6_grspay":
                                            // Range checks log warnings, not errors, and a zero
                                            // value is skipped before any comparison. The minimum
                                            // is -999999999 and the maximum is 9999999999,
                                            // compared through FieldValueIsLess and
                                            // FieldValueIsGreater, so a value such as -1000000000
                                            // falls below the minimum. Each bound has its own rule
                                            // test, so either can be enabled alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CompareMinFeldValue))
                                            {
                                                if (!reader.IsDBNull(expression.Key))
                                                {
                                                    decimal dec = reader.GetDecimalSafe(expression.Key);
                                                    decimal val = -999999999;
                                                    if (dec != 0.0m && reader.FieldValueIsLess(expression.Key, val))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("webp60", reader, $"Field 'webp60.w6_grspay' value '{dec}' is less than the expected minimum value '-999999999' for this field", "id", "Id", firstInList);
                                                        firstInList = false;
                                                    }
                                                }
                                            }
                                            // The value is read again here rather than shared with
                                            // the minimum check, because each check sits in its
                                            // own rule block.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CompareMaxFeldValue))
                                            {
                                                if (!reader.IsDBNull(expression.Key))
                                                {
                                                    decimal dec = reader.GetDecimalSafe(expression.Key);
                                                    decimal val = 9999999999;
                                                    if (dec != 0.0m && reader.FieldValueIsGreater(expression.Key, val))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("webp60", reader, $"Field 'webp60.w6_grspay' value '{dec}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", firstInList);
                                                        firstInList = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "w6_taxpay":
                                            // Same minimum and maximum warnings and the same
                                            // bounds as w6_grspay, applied to w6_taxpay.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CompareMinFeldValue))
                                            {
                                                if (!reader.IsDBNull(expression.Key))
                                                {
                                                    decimal dec = reader.GetDecimalSafe(expression.Key);
                                                    decimal val = -999999999;
                                                    if (dec != 0.0m && reader.FieldValueIsLess(expression.Key, val))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("webp60", reader, $"Field 'webp60.w6_taxpay' value '{dec}' is less than the expected minimum value '-999999999' for this field", "id", "Id", firstInList);
                                                        firstInList = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CompareMaxFeldValue))
                                            {
                                                if (!reader.IsDBNull(expression.Key))
                                                {
                                                    decimal dec = reader.GetDecimalSafe(expression.Key);
                                                    decimal val = 9999999999;
                                                    if (dec != 0.0m && reader.FieldValueIsGreater(expression.Key, val))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("webp60", reader, $"Field 'webp60.w6_taxpay' value '{dec}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", firstInList);
                                                        firstInList = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "w6_nipay":
                                            // Same minimum and maximum warnings and the same
                                            // bounds as w6_grspay, applied to w6_nipay.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CompareMinFeldValue))
                                            {
                                                if (!reader.IsDBNull(expression.Key))
                                                {
                                                    decimal dec = reader.GetDecimalSafe(expression.Key);
                                                    decimal val = -999999999;
                                                    if (dec != 0.0m && reader.FieldValueIsLess(expression.Key, val))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("webp60", reader, $"Field 'webp60.w6_nipay' value '{dec}' is less than the expected minimum value '-999999999' for this field", "id", "Id", firstInList);
                                                        firstInList = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CompareMaxFeldValue))
                                            {
                                                if (!reader.IsDBNull(expression.Key))
                                                {
                                                    decimal dec = reader.GetDecimalSafe(expression.Key);
                                                    decimal val = 9999999999;
                                                    if (dec != 0.0m && reader.FieldValueIsGreater(expression.Key, val))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("webp60", reader, $"Field 'webp60.w6_nipay' value '{dec}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", firstInList);
                                                        firstInList = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }

                        // Reached whether the loop ended by cancel or by running past the last
                        // row.
                        reader.Close();
                        reader = null;
                    }

                    // Logged even when the reader was null.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.webp60,Summary,Invalid values");

                }

                #region Duplicates

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplication))
                {

                    HealthCheckerFeedback.LogStartTime($"DHC.Table.webp60,Summary,Duplicates");

                    // Duplicate checking is skipped on cancel and during a pre-migration check,
                    // yet its start and end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each returned row is one id value that occurs more than once, so a
                            // value stored three times yields one message, not two.
                            OleDbDataReader reader = Database.GetDataReader($"SELECT id, count(*) FROM webp60 GROUP BY id HAVING count(*) > 1", "webp60", "");

                            if (reader != null)
                            {
                                int count = 0;
                                while (reader.Read())
                                {
                                    // Only the first duplicate passes true for first-in-list.
                                    // After 100000 messages the counter resets, so the next
                                    // message is marked first again.
                                    HealthCheckerFeedback.LogTableError("webp60", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime($"DHC.Table.webp60,Summary,Duplicates");

                }
                #endregion

                // Check for orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
                {
                    #region Foreign Keys
                    // Orphan checks run only when the process was not cancelled and the table has
                    // w6_ref; the stage's end time below is logged whenever the rule is on.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fieldNames.Contains("w6_ref"))
                        {
                            #region w6_ref -> wname.wn_ref

                            HealthCheckerFeedback.LogStartTime($"DHC.Table.webp60,wname,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent table's columns are read so that the join runs only when
                            // wname has wn_ref; otherwise this pair's start and end times are
                            // logged with no query.
                            string[] fieldNamesForeign = Database.GetAllFieldNames("wname", "webp60");
                            if (fieldNamesForeign.Contains("wn_ref"))
                            {

                                // The left outer join keeps child rows whose parent is missing,
                                // and IsNull(parent.wn_ref) selects exactly those. Blank w6_ref
                                // values are excluded so an unset reference is not reported as an
                                // orphan, and == is FoxPro's exact string comparison.
                                OleDbDataReader reader = Database.GetDataReader($"SELECT RecNo() as recno, child.* FROM webp60 child LEFT OUTER JOIN wname parent on child.w6_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.w6_ref != \"\") ", "webp60", "");

                                if (reader != null)
                                {
                                    int count = 0;
                                    while (reader.Read())
                                    {
                                        // The missing key is shown through ToKeyDisplayText.
                                        // First-in-list follows the same counter scheme as the
                                        // duplicate check.
                                        HealthCheckerFeedback.LogTableError("webp60", reader, $"Referential integrity issue. No matching record can be found in 'wname' for foreign key '{reader["w6_ref"].ToKeyDisplayText()}'", "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) count = 0;
                                    }

                                    reader.Close();
                                    reader = null;
                                }

                            }

                            HealthCheckerFeedback.LogEndTime($"DHC.Table.webp60,wname,Orphans");
                            #endregion
                        }
                    }
                    // Closes the table's overall orphan stage, even when w6_ref is absent or the
                    // process was cancelled.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.webp60,Orphans");
                    #endregion
                }

            }

            // Closes the phase opened at the start, and is reached whether or not the table
            // exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion

    }

}
