/*
 * Checks the lcprod table of a SQL Server company database for bad values and duplicate ids. If
 * the table exists, it reads its column names and builds three lists from the columns present. The
 * first holds columns whose raw read may fail, the second date columns to test for very old dates,
 * and the third columns with per-field rules. It then streams every row through one reader and
 * reports problems through HealthCheckerFeedback. A second grouped query then reports id values
 * that occur more than once. Each step is wrapped in timing logs, and a cancelled process stops
 * the row scan.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the whole lcprod check as one feedback phase, opened here and closed by LogPhaseEnd
        /// at the end whether or not the table exists.
        /// </summary>
        void ValidateTable_lcprod()
        {
            HealthCheckerFeedback.LogPhaseStart("Table lcprod", "lcprod", "Customer Products");
            // When the table is missing, nothing is checked and control goes straight to
            // LogPhaseEnd, so the phase is still closed.
            if (Database.DoesTableExist("lcprod"))
            {
                // Column names are used both to test which columns exist and, through
                // GetArrayIndex, to get ordinals that are later passed to the reader over SELECT
                // *, so this list's order is relied on to match the reader's column order.
                var flds = Database.GetAllFieldNames("lcprod");

                // check nulls
                var fldNulls = new List<string>();
                // Only id and lc_pacsize get the raw-read test, and only when the Nulls rule is
                // enabled and the column exists.
                if (DoCheckRule(HealthCheckerRuleTypes.Nulls) && flds.Contains("id")) fldNulls.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Nulls) && flds.Contains("lc_pacsize")) fldNulls.Add("lc_pacsize");

                // check dates
                var fldDates = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column ordinal with its name, so the row loop can read by
                // position and report by name.
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && flds.Contains("datecreated")) fldDates.Add(new KeyValuePair<int, string>(flds.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && flds.Contains("datemodified")) fldDates.Add(new KeyValuePair<int, string>(flds.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && flds.Contains("sq_crdate")) fldDates.Add(new KeyValuePair<int, string>(flds.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && flds.Contains("sq_amdate")) fldDates.Add(new KeyValuePair<int, string>(flds.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // check fields
                var fields = new List<KeyValuePair<int, string>>();
                // Unlike the lists above, this list is not filtered by rule type; each rule is
                // checked per row inside the switch below.
                if (flds.Contains("id")) fields.Add(new KeyValuePair<int, string>(flds.GetArrayIndex("id"), "id"));
                if (flds.Contains("datecreated")) fields.Add(new KeyValuePair<int, string>(flds.GetArrayIndex("datecreated"), "datecreated"));
                if (flds.Contains("datemodified")) fields.Add(new KeyValuePair<int, string>(flds.GetArrayIndex("datemodified"), "datemodified"));
                if (flds.Contains("state")) fields.Add(new KeyValuePair<int, string>(flds.GetArrayIndex("state"), "state"));
                if (flds.Contains("lc_pacsize")) fields.Add(new KeyValuePair<int, string>(flds.GetArrayIndex("lc_pacsize"), "lc_pacsize"));

                // The full-table scan and its timing entry are skipped when no column qualifies
                // for any check.
                if (fldNulls.Count > 0 || fldDates.Count > 0 || fields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lcprod,Summary,Invalid values");

                    // GetDataReader can hand back null, which is guarded below so that a failed
                    // query just yields no row checks.
                    using (var rd = Database.GetDataReader("SELECT * FROM [lcprod]", "lcprod"))
                    {
                        if (rd != null)
                        {
                            // Counts field reads in the null loop, not rows, so with both id and
                            // lc_pacsize listed a batch message appears every 50000 rows (100000
                            // reads).
                            var interimResultCounter = 0;
                            // Passed to each table error or warning so only the first one logged
                            // in this scan is flagged as first; it is cleared after any logged
                            // problem.
                            var isFirstError = true;
                            var batchCount = 0;
                            string errValue = string.Empty;
                            // Cancellation is checked before each row, so a cancel stops the scan
                            // between rows, not mid-row.
                            while (HealthCheckerFeedback.Result.ProcessCancelled == false && rd.Read())
                            {
                                // Rebuilt for each row so a read failure only suppresses further
                                // rules for that one row.
                                var errorFields = new List<string>();

                                // show nulls
                                foreach (var fldName in fldNulls)
                                {
                                    // The read value is kept in errValue but not used; only
                                    // whether the read throws matters.
                                    try
                                    {   // if there are any nulls in the fields mentioned in fldNulls collection, they will be read here and the error shown below.
                                        // and then that field will be collected into the collection 'errorFields'.
                                        // Then this collection will be checked below so that that field is not checked further
                                        errValue = rd[fldName].ToString();
                                    }
                                    catch (InvalidOperationException ex)
                                    {
                                        // A decimal the provider cannot convert gets a plainer
                                        // explanation; any other InvalidOperationException reports
                                        // the raw message.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("lcprod", rd, $"Cannot read value from 'lcprod.{fldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
                                        else
                                            HealthCheckerFeedback.LogTableError("lcprod", rd, $"Cannot read value from 'lcprod.{fldName}'. Reason: {ex.Message}.", "id", "Id", isFirstError);
                                        // Recording the field here makes the rule switch skip it
                                        // for this row, so it is not read again there.
                                        errorFields.Add(fldName);
                                        isFirstError = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Other exceptions are logged but the field is not added
                                        // to errorFields, so its rules in the switch still run for
                                        // this row.
                                        HealthCheckerFeedback.LogTableError("lcprod", rd, $"Cannot read value from 'lcprod.{fldName}'. Reason: {ex.Message}.", "id", "Id", isFirstError);
                                        isFirstError = false;
                                    }

                                    interimResultCounter++;
                                    // After the message is written the counter restarts at zero,
                                    // and batchCount keeps rising for each later batch.
                                    if (interimResultCounter == 100000)
                                    {
                                        batchCount++;
                                        HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                        interimResultCounter = 0;
                                    }
                                }
                                // show dates
                                foreach (var kvp in fldDates)
                                {
                                    // Non-null dates before 1899 are reported; for example 1800
                                    // gives a warning and 1700 gives an error.
                                    if (!rd.IsDBNull(kvp.Key) && rd.GetDateTime(kvp.Key).Year < 1899)
                                    {
                                        var dt = rd.GetDateTime(kvp.Key);
                                        // 1753 is the earliest year the SQL Server datetime type
                                        // can hold, so earlier values are errors, while years 1753
                                        // to 1898 are only suspect. These messages always pass
                                        // true as the first-error flag.
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("lcprod", rd, $"Invalid date '{dt:dd/MM/yyyy}' in field '{kvp.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("lcprod", rd, $"Suspect date '{dt:dd/MM/yyyy}' in field '{kvp.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }

                                // Rows whose state reads as "2" have their empty-field findings
                                // logged as warnings; if there is no state column every finding
                                // stays an error.
                                var isWarningOnly = flds.Contains("state") && rd["state"].ToString() == "2";
                                foreach (var kvp in fields)
                                {
                                    // if it was previously found to be null then do not check these rules
                                    if (!errorFields.Contains(kvp.Value))
                                    {
                                        // Field names not matched by a case fall to default and
                                        // are ignored.
                                        switch (kvp.Value)
                                        {
                                            // A null id is always reported, but a zero id is only
                                            // reported outside a pre-migration check.
                                            case "id": if (DoCheckRule(HealthCheckerRuleTypes.Empty) && (rd.IsDBNull(kvp.Key) || (rd.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck)))
                                                {
                                                    if (isWarningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("lcprod", rd, "Field 'lcprod.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lcprod", rd, "Field 'lcprod.id' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                                break;
                                            // A date equal to VariantBlankDate counts as empty,
                                            // the same as a database null.
                                            case "datecreated": if (DoCheckRule(HealthCheckerRuleTypes.Empty) && (rd.IsDBNull(kvp.Key) || rd.GetDateTime(kvp.Key) == VariantBlankDate))
                                                {
                                                    if (isWarningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("lcprod", rd, "Field 'lcprod.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lcprod", rd, "Field 'lcprod.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                                break;
                                            case "datemodified": if (DoCheckRule(HealthCheckerRuleTypes.Empty) && (rd.IsDBNull(kvp.Key) || rd.GetDateTime(kvp.Key) == VariantBlankDate))
                                                {
                                                    if (isWarningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("lcprod", rd, "Field 'lcprod.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lcprod", rd, "Field 'lcprod.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                                break;
                                            // State is read as a 16-bit value, and zero is treated
                                            // as empty.
                                            case "state": if (DoCheckRule(HealthCheckerRuleTypes.Empty) && (rd.IsDBNull(kvp.Key) || rd.GetInt16Safe(kvp.Key) == 0))
                                                {
                                                    if (isWarningOnly)
                                                        HealthCheckerFeedback.LogTableWarning("lcprod", rd, "Field 'lcprod.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lcprod", rd, "Field 'lcprod.state' value is empty but should have a value", "id", "Id", isFirstError);
                                                    isFirstError = false;
                                                }
                                                break;
                                            // The lc_pacsize range checks ignore isWarningOnly and
                                            // always log errors, and a zero value is never
                                            // range-checked.
                                            case "lc_pacsize": if (DoCheckRule(HealthCheckerRuleTypes.MinValue))
                                                {
                                                    if (!rd.IsDBNull(kvp.Key))
                                                    {
                                                        var fldVal = rd.GetDecimalSafe(kvp.Key);
                                                        // For example -10000 fails this minimum and is
                                                        // reported, while -9999 passes.
                                                        var minValue = new decimal(-9999);
                                                        // FieldValueIsLess does the actual comparison on the
                                                        // reader column; fldVal is used for the != 0 test
                                                        // and the message text.
                                                        if (fldVal != 0 && rd.FieldValueIsLess(kvp.Key, minValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("lcprod", rd, $"Field 'lcprod.lc_pacsize' value '{fldVal}' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Id", isFirstError);
                                                            isFirstError = false;
                                                        }
                                                    }
                                                }
                                                // The maximum runs as its own rule, so MinValue and
                                                // MaxValue can each be turned on or off.
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxValue))
                                                {
                                                    if (!rd.IsDBNull(kvp.Key))
                                                    {
                                                        var fldVal = rd.GetDecimalSafe(kvp.Key);
                                                        // For example 100000 exceeds this maximum and is
                                                        // reported, while 99999 passes.
                                                        var maxValue = new decimal(99999);
                                                        if (fldVal != 0 && rd.FieldValueIsGreater(kvp.Key, maxValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("lcprod", rd, $"Field 'lcprod.lc_pacsize' value '{fldVal}' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Id", isFirstError);
                                                            isFirstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                            // The reader is closed here, inside its using block, before the end
                            // time of the scan is logged.
                            rd.Close();
                        }
                    }
                    // Pairs with the LogStartTime above and is written only when the scan branch
                    // was entered.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lcprod,Summary,Invalid values");
                }

                // check for duplicate id
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lcprod,Summary,Duplicates");
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && !IsPreMigrationHealthCheck && flds.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Only id values seen more than once come back, one row per value, so each
                        // row yields one error.
                        using (var rd = Database.GetDataReader("SELECT [id], count(*) FROM [lcprod] GROUP BY [id] HAVING count(*) > 1", "lcprod"))
                        {
                            if (rd != null)
                            {
                                var interimResultCounter = 0;
                                while (rd.Read())
                                {
                                    // The first-error flag is true for the first duplicate and
                                    // again each time the counter wraps, so rows 1 and 100001 are
                                    // both flagged as first.
                                    HealthCheckerFeedback.LogTableError("lcprod", rd, $"Duplicate values '{rd.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", interimResultCounter == 0);
                                    interimResultCounter++;
                                    if (interimResultCounter == 100000)
                                        interimResultCounter = 0;
                                }
                                // Closed inside the using block, before the Duplicates end time is
                                // logged.
                                rd.Close();
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.lcprod,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the start of the method, on both the table-found and
            // table-missing paths.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
