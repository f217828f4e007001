/*
 * Scans the cserno table in three stages and reports each problem through HealthCheckerFeedback as
 * a table error or warning. If the table exists, it first builds per-rule column lists from the
 * table's actual field names. It then streams every row once to find unreadable values, very old
 * dates, blank control fields and out-of-range decimals. Next it runs GROUP BY queries for
 * duplicate keys, and finally LEFT OUTER JOIN queries against cname and cgline for child rows with
 * no parent. The cancellation flag is checked before each stage, and each stage is wrapped in
 * start/end timing calls inside the overall phase start/end pair.
 */
#region Using Directives

#region .NET Framework

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

#endregion

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every enabled check for cserno in a fixed order: row validation, then duplicates,
        /// then orphans. Each stage is skipped when its rule is switched off, when its columns are
        /// absent, or when the run has been cancelled. LogPhaseEnd is reached on every path,
        /// including when the table does not exist.
        /// </summary>
        private void ValidateTable_cserno()
        {

            #region Row Validation

            // Validate each individual data item on each table row to ensure they are referentially valid and logically resonable entries

            HealthCheckerFeedback.LogPhaseStart("Table cserno", "cserno", "Stock Serial Numbers");

            // When the table is missing, no query is issued and only the phase end is logged, so
            // the method works against databases that lack cserno.
            if (Database.DoesTableExist("cserno"))
            {
                 // Get all the columns of the table
                var columnsToValidate = Database.GetAllFieldNames("cserno");

                #region Data binding mapping

                // Columns whose value is read as a string purely to provoke read failures, such as
                // a decimal too large for the provider to convert. Each column is listed only if
                // the SentinelValue rule is on and the column exists.
                var commonCheckRules = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.SentinelValue) && columnsToValidate.Contains("id")) commonCheckRules.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.SentinelValue) && columnsToValidate.Contains("ce_cgline")) commonCheckRules.Add("ce_cgline");
                if (DoCheckRule(HealthCheckerRuleTypes.SentinelValue) && columnsToValidate.Contains("ce_crline")) commonCheckRules.Add("ce_crline");
                if (DoCheckRule(HealthCheckerRuleTypes.SentinelValue) && columnsToValidate.Contains("ce_cost")) commonCheckRules.Add("ce_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.SentinelValue) && columnsToValidate.Contains("ce_lc")) commonCheckRules.Add("ce_lc");

                // Pairs of (column ordinal, column name) for the suspect-date check. The ordinal
                // comes from the position in the field-name list and is later used directly
                // against the SELECT * reader, so it relies on the two column orders matching.
                var dates = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateCheck) && columnsToValidate.Contains("datecreated")) dates.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateCheck) && columnsToValidate.Contains("datemodified")) dates.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.SuspectDateCheck) && columnsToValidate.Contains("ce_takedte")) dates.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("ce_takedte"), "ce_takedte"));

                // Every control column present is listed here regardless of rules, because each
                // switch case below checks its own rule, such as IntegerBlank or the decimal range
                // checks. A column can therefore be listed yet never tested.
                var warnings = new List<KeyValuePair<int, string>>();

                if (columnsToValidate.Contains("id")) warnings.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("id"), "id"));
                if (columnsToValidate.Contains("datecreated")) warnings.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("datecreated"), "datecreated"));
                if (columnsToValidate.Contains("datemodified")) warnings.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("datemodified"), "datemodified"));
                if (columnsToValidate.Contains("state")) warnings.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("state"), "state"));
                if (columnsToValidate.Contains("ce_cgline")) warnings.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("ce_cgline"), "ce_cgline"));
                if (columnsToValidate.Contains("ce_crline")) warnings.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("ce_crline"), "ce_crline"));
                if (columnsToValidate.Contains("ce_cost")) warnings.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("ce_cost"), "ce_cost"));
                if (columnsToValidate.Contains("ce_lc")) warnings.Add(new KeyValuePair<int, string>(columnsToValidate.GetArrayIndex("ce_lc"), "ce_lc"));

                #endregion Data binding mapping

                // The full-table read is skipped entirely when no column needs checking, so a
                // table with none of these columns costs no scan.
                if (commonCheckRules.Count > 0 || dates.Count > 0 || warnings.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.cserno,Summary,Invalid values");

                    // Read each row in turn
                    var rowReader = Database.GetDataReader($"SELECT * FROM [cserno]", "cserno");
                    // A null reader skips the scan, but the end time below is still logged so the
                    // timing pair stays balanced.
                    if (rowReader != null)
                    {
                        // progressCounter counts column reads, not rows, and progressBarOverflow
                        // numbers the batch messages built from it.
                        var progressCounter = 0;
                        // Passed to each logging call in the row scan so only the first reported
                        // issue is flagged as first. Every path that logs clears it, except the
                        // date checks, which always pass true.
                        var firstError = true;
                        var progressBarOverflow = 0;
                        var fieldValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancelled run stops at the
                        // next row boundary and still closes the reader below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rowReader.Read())
                        {
                            // Check for sentinel values
                            var warningError = new List<string>();
                            // warningError is rebuilt for each row and collects the columns that
                            // could not be read, so the control-value checks for that same row can
                            // skip them.
                            foreach (var checkRule in commonCheckRules)
                            {
                                try
                                {
                                    // The read itself is the test: a value the provider cannot
                                    // convert throws here. The resulting string is not inspected
                                    // further in this method.
                                    fieldValue = rowReader[checkRule].ToString();
                                }
                                catch (InvalidOperationException invalidOpException)
                                {
                                    // The provider's decimal-conversion message is replaced with a
                                    // plainer explanation about an over-large value. Any other
                                    // InvalidOperationException is reported with its own message
                                    // appended.
                                    if (invalidOpException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cserno", rowReader, "Cannot read value from 'cserno." + checkRule + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("cserno", rowReader, "Cannot read value from 'cserno." + checkRule + "'. Reason: " + invalidOpException.Message + ".", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                    // Marking the column makes the switch below skip its blank and
                                    // range checks for this row, so one bad value yields a single
                                    // read error.
                                    warningError.Add(checkRule);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged the same way, but the column is
                                    // not added to warningError, so its control checks still run
                                    // for this row.
                                    HealthCheckerFeedback.LogTableError("cserno", rowReader, "Cannot read value from 'cserno." + checkRule + "'. Reason: " + ex.Message + ".", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                    firstError = false;
                                }

                                // Update the progress
                                progressCounter++;
                                // The counter advances once per sentinel column per row. With all
                                // 5 sentinel columns present, 100000 reads is one message every
                                // 20000 rows; with none present it never advances and no batch
                                // messages appear.
                                if (progressCounter == 100000)
                                {
                                    progressBarOverflow++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {progressBarOverflow}");
                                    progressCounter = 0;
                                }
                            }

                            // Check for sus dates
                            foreach (var date in dates)
                            {
                                // Null dates are ignored here; emptiness is the job of the
                                // datecreated and datemodified cases below.
                                if (!rowReader.IsDBNull(date.Key))
                                {
                                    var fieldDate = rowReader.GetDateTime(date.Key);
                                    // Years 1899 and later pass. Years 1753 to 1898 give a
                                    // warning, and earlier years give an error, because 1753 is
                                    // the lowest year a SQL Server datetime column accepts. For
                                    // example, 1800 is a warning and 1700 is an error.
                                    if (fieldDate.Year < 1899)
                                    {
                                        if (fieldDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("cserno", rowReader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // The row counts as ordered only when a state column exists and its
                            // text is exactly "2". A null state reads as empty text and so does
                            // not match.
                            bool isOrdered = columnsToValidate.Contains("state") && rowReader["state"].ToString() == "2";

                            // Check control values
                            foreach (var warning in warnings)
                            {
                                // Skips columns already reported as unreadable in this row's
                                // sentinel pass.
                                if (!warningError.Contains(warning.Value)) // If we haven't logged a read error already
                                {
                                    switch (warning.Value)
                                    {
                                        case "id":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.IntegerBlank))
                                                {
                                                    // Because && binds tighter than ||, a null id is
                                                    // reported in every mode, while an id of 0 is
                                                    // reported only when this is not a pre-migration
                                                    // check. For example, id 0 during pre-migration
                                                    // passes, but a null id does not.
                                                    if (rowReader.IsDBNull(warning.Key) || rowReader.GetInt32Safe(warning.Key) == 0 && !IsPreMigrationHealthCheck)
                                                    {
                                                        // For ordered rows a blank value is downgraded to a
                                                        // warning; otherwise it is an error. The same split
                                                        // is used for the datecreated, datemodified and
                                                        // state cases.
                                                        if (isOrdered)
                                                            HealthCheckerFeedback.LogTableWarning("cserno", rowReader, "Field 'cserno.id' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, "Field 'cserno.id' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "datecreated":
                                            {
                                                // Date blankness is gated by the IntegerBlank rule,
                                                // the same rule used for id and state, so switching
                                                // that rule off disables all four blank checks.
                                                if (DoCheckRule(HealthCheckerRuleTypes.IntegerBlank))
                                                {
                                                    // A date counts as empty when it is null or equals
                                                    // VariantBlankDate, not only when it is null.
                                                    if (rowReader.IsDBNull(warning.Key) || rowReader.GetDateTime(warning.Key) == VariantBlankDate)
                                                    {
                                                        if (isOrdered)
                                                            HealthCheckerFeedback.LogTableWarning("cserno", rowReader, "Field 'cserno.datecreated' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, "Field 'cserno.datecreated' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.IntegerBlank))
                                                {
                                                    if (rowReader.IsDBNull(warning.Key) || rowReader.GetDateTime(warning.Key) == VariantBlankDate)
                                                    {
                                                        if (isOrdered)
                                                            HealthCheckerFeedback.LogTableWarning("cserno", rowReader, "Field 'cserno.datemodified' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, "Field 'cserno.datemodified' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "state":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.IntegerBlank))
                                                {
                                                    // State is read as a 16-bit value, and both null and
                                                    // 0 count as empty.
                                                    if (rowReader.IsDBNull(warning.Key) || rowReader.GetInt16Safe(warning.Key) == 0)
                                                    {
                                                        if (isOrdered)
                                                            HealthCheckerFeedback.LogTableWarning("cserno", rowReader, "Field 'cserno.state' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, "Field 'cserno.state' value is empty but should have a value", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "ce_cgline":
                                            {
                                                // Min and max checks are independent blocks, so
                                                // either rule can be enabled alone; each re-reads
                                                // the value for itself.
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinRangeCheckDecimal))
                                                {
                                                    if (!rowReader.IsDBNull(warning.Key))
                                                    {
                                                        decimal fieldValueDecimal = rowReader.GetDecimalSafe(warning.Key);
                                                        // ce_cgline and ce_crline accept -999999 to 9999999,
                                                        // ce_cost accepts -99999999 to 999999999, and ce_lc
                                                        // accepts -99999999999 to 999999999999.
                                                        decimal minimum = -999999M;
                                                        // Zero is exempt before the comparison, so an unset
                                                        // value is never reported as out of range. The
                                                        // comparison is made on the reader column by
                                                        // FieldValueIsLess, not on the converted decimal.
                                                        if (fieldValueDecimal != decimal.Zero && rowReader.FieldValueIsLess(warning.Key, minimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, $"Field 'cserno.ce_cgline' value '{fieldValueDecimal}' is less than the allowed minimum value '{minimum}' that should be stored in the database field", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxRangeCheckDecimal))
                                                {
                                                    if (!rowReader.IsDBNull(warning.Key))
                                                    {
                                                        decimal fieldValueDecimal = rowReader.GetDecimalSafe(warning.Key);
                                                        decimal maximum = 9999999M;
                                                        // The upper bound works the same way: non-zero
                                                        // values are passed to FieldValueIsGreater with the
                                                        // column's maximum, and a hit is logged as an error
                                                        // that quotes both the value and the limit.
                                                        if (fieldValueDecimal != decimal.Zero && rowReader.FieldValueIsGreater(warning.Key, maximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, $"Field 'cserno.ce_cgline' value '{fieldValueDecimal}' is greater than the allowed maximum value '{maximum}' that should be stored in the database field", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        case "ce_crline":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinRangeCheckDecimal))
                                                {
                                                    if (!rowReader.IsDBNull(warning.Key))
                                                    {
                                                        decimal fieldValueDecimal = rowReader.GetDecimalSafe(warning.Key);
                                                        decimal minimum = -999999M;
                                                        if (fieldValueDecimal != decimal.Zero && rowReader.FieldValueIsLess(warning.Key, minimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, $"Field 'cserno.ce_crline' value '{fieldValueDecimal}' is less than the allowed minimum value '{minimum}' that should be stored in the database field", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxRangeCheckDecimal))
                                                {
                                                    if (!rowReader.IsDBNull(warning.Key))
                                                    {
                                                        decimal fieldValueDecimal = rowReader.GetDecimalSafe(warning.Key);
                                                        decimal maximum = 9999999M;
                                                        if (fieldValueDecimal != decimal.Zero && rowReader.FieldValueIsGreater(warning.Key, maximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, $"Field 'cserno.ce_crline' value '{fieldValueDecimal}' is greater than the allowed maximum value '{maximum}' that should be stored in the database field", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        case "ce_cost":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinRangeCheckDecimal))
                                                {
                                                    if (!rowReader.IsDBNull(warning.Key))
                                                    {
                                                        decimal fieldValueDecimal = rowReader.GetDecimalSafe(warning.Key);
                                                        // ce_cost uses a wider range than the two line
                                                        // columns: -99999999 below and 999999999 above.
                                                        decimal minimum = -99999999M;
                                                        if (fieldValueDecimal != decimal.Zero && rowReader.FieldValueIsLess(warning.Key, minimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, $"Field 'cserno.ce_cost' value '{fieldValueDecimal}' is less than the allowed minimum value '{minimum}' that should be stored in the database field", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxRangeCheckDecimal))
                                                {
                                                    if (!rowReader.IsDBNull(warning.Key))
                                                    {
                                                        decimal fieldValueDecimal = rowReader.GetDecimalSafe(warning.Key);
                                                        decimal maximum = 999999999M;
                                                        if (fieldValueDecimal != decimal.Zero && rowReader.FieldValueIsGreater(warning.Key, maximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("cserno", rowReader, $"Field 'cserno.ce_cost' value '{fieldValueDecimal}' is greater than the allowed maximum value '{maximum}' that should be stored in the database field", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        case "ce_lc":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.MinRangeCheckDecimal))
                                                {
                                                    if (!rowReader.IsDBNull(warning.Key))
                                                    {
                                                        decimal fieldValueDecimal = rowReader.GetDecimalSafe(warning.Key);
                                                        decimal minimum = -99999999999M;
                                                        if (fieldValueDecimal != decimal.Zero && rowReader.FieldValueIsLess(warning.Key, minimum))
                                                        {
                                                            // Unlike the other range checks, ce_lc breaches are
                                                            // logged as warnings against an expected range
                                                            // rather than errors against an allowed one.
                                                            HealthCheckerFeedback.LogTableWarning("cserno", rowReader, $"Field 'cserno.ce_lc' value '{fieldValueDecimal}' is less than the expected minimum value '{minimum}' for this field", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.MaxRangeCheckDecimal))
                                                {
                                                    if (!rowReader.IsDBNull(warning.Key))
                                                    {
                                                        decimal fieldValueDecimal = rowReader.GetDecimalSafe(warning.Key);
                                                        decimal maximum = 999999999999M;
                                                        if (fieldValueDecimal != decimal.Zero && rowReader.FieldValueIsGreater(warning.Key, maximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("cserno", rowReader, $"Field 'cserno.ce_lc' value '{fieldValueDecimal}' is greater than the expected maximum value '{maximum}' for this field", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", firstError);
                                                            firstError = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate stage opens its own readers.
                        rowReader.Close();
                        rowReader = null;
                    }

                    // Logged whenever the scan stage was entered, even if the reader was null or
                    // the run was cancelled mid-scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,Summary,Invalid values");
                }

                #endregion Row Validation

                #region Duplicate Checking


                #region All - Composite Keys

                // The start and end timing calls for duplicates, and both the composite-key and id
                // checks, sit inside this rule check, so turning DuplicateKeyCheck off skips all
                // of them.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeyCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cserno,Summary,Duplicates");

                    // The composite-key check needs both key columns present, and cancellation is
                    // checked only before the query, not while reading its results.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && columnsToValidate.Contains("ce_cnref") && columnsToValidate.Contains("ce_cusref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per duplicated key pair, not one per duplicate record.
                        // For example, three records sharing the same ce_cnref and ce_cusref give
                        // a single result row with a count of 3, logged once.
                        var duplReader = Database.GetDataReader("SELECT [ce_cnref],[ce_cusref], count(*) FROM [cserno] GROUP BY [ce_cnref],[ce_cusref] HAVING count(*) > 1", "cserno");
                        if (duplReader != null)
                        {
                            var progressBarOverflow = 0;
                            while (duplReader.Read())
                            {
                                // The first-issue flag is true for the first result and again
                                // after every 100000 results, because the counter wraps back to 0;
                                // results 1, 100001 and 200001 get true.
                                HealthCheckerFeedback.LogTableError("cserno", duplReader, "Duplicate values '" + duplReader.GetExpression("ce_cnref|ce_cusref") + "' found in 'ce_cnref|ce_cusref'. This should be unique.", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", progressBarOverflow == 0);
                                progressBarOverflow++;
                                if (progressBarOverflow == 100000)
                                    progressBarOverflow = 0;
                            }

                            duplReader.Close();
                            duplReader = null;
                        }
                    }

                #endregion

                #region Single Primary Key Not PreMigration

                // Duplicate ids are not checked in pre-migration runs, which matches the id blank
                // check that ignores zero ids in that mode.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && columnsToValidate.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Only the id and its count are selected, so LogTableError receives id as
                        // its key column here instead of the ce_cnref|ce_cusref pair used
                        // elsewhere.
                        var duplReader = Database.GetDataReader("SELECT [id], count(*) FROM [cserno] GROUP BY [id] HAVING count(*) > 1", "cserno");
                        if (duplReader != null)
                        {
                            var progressBarOverflow = 0;
                            while (duplReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("cserno", duplReader, "Duplicate values '" + duplReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", progressBarOverflow == 0);
                                progressBarOverflow++;
                                if (progressBarOverflow == 100000)
                                    progressBarOverflow = 0;
                            }

                            duplReader.Close();
                            duplReader = null;
                        }
                    }

                #endregion

                    // Closes the duplicate timing started when the rule was found enabled, whether
                    // or not either query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,Summary,Duplicates");
                }

                #endregion Duplicate Checking

                #region Orphan (Referential Integrity) Checking

                // Both orphan checks depend on this single rule, and each has its own column
                // guards and its own timing pair.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityCheck))
                {
                    // The cname check needs only the child's ce_cnref column, which acts as the
                    // foreign key.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && columnsToValidate.Contains("ce_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cserno,cname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Check the parent table
                        var parentColumns = Database.GetAllFieldNames("cname", "cserno");
                        // The parent's columns are read so the join is issued only if cname has
                        // cn_ref. Without it the query is skipped, but the start and end times are
                        // still logged.
                        if (parentColumns.Contains("cn_ref"))
                        {
                            // A LEFT OUTER JOIN with parent.cn_ref null keeps only child rows that
                            // have no parent. Blank ce_cnref values are excluded as not
                            // referencing anything. Selecting child.* gives LogTableError the full
                            // row for its ce_cnref|ce_cusref key display.
                            var orphanFKsReader = Database.GetDataReader("SELECT child.* FROM [cserno] child LEFT OUTER JOIN [cname] parent on child.[ce_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[ce_cnref] <> '') ", "cserno");
                            if (orphanFKsReader != null)
                            {
                                var progressBarOverflow = 0;
                                while (orphanFKsReader.Read())
                                {
                                    // The flag uses the same wrap-at-100000 counter pattern as the
                                    // duplicate readers, and the missing key is formatted with
                                    // ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("cserno", orphanFKsReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + orphanFKsReader["ce_cnref"].ToKeyDisplayText() + "'", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", progressBarOverflow == 0);
                                    progressBarOverflow++;
                                    if (progressBarOverflow == 100000)
                                        progressBarOverflow = 0;
                                }

                                orphanFKsReader.Close();
                                orphanFKsReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,cname,Orphans");
                    }

                    // The cgline link is a two-part key, so both child columns ce_chref and
                    // ce_cgline must exist before the check is attempted.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && columnsToValidate.Contains("ce_chref") && columnsToValidate.Contains("ce_cgline"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cserno,cgline,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Check the parent table
                        var parentColumns = Database.GetAllFieldNames("cgline", "cserno");
                        // Both parent columns are required because the join matches ce_chref to
                        // ci_chref and ce_cgline to ci_line together.
                        if (parentColumns.Contains("ci_chref") && parentColumns.Contains("ci_line"))
                        {
                            // A row is an orphan when no cgline row matches both parts. Rows whose
                            // whole key is empty are skipped: ce_chref '' with ce_cgline 0 is
                            // ignored, but '' with 3, or a non-blank reference with 0, is still
                            // checked.
                            var orphanFKsReader = Database.GetDataReader("SELECT child.* FROM [cserno] child LEFT OUTER JOIN [cgline] parent on child.[ce_chref] = parent.[ci_chref] and child.[ce_cgline] = parent.[ci_line] where parent.[ci_chref] is null and (child.[ce_chref] <> '' or child.[ce_cgline] <> (0)) ", "cserno");
                            if (orphanFKsReader != null)
                            {
                                var progressBarOverflow = 0;
                                while (orphanFKsReader.Read())
                                {
                                    // The message shows both key parts joined with "|", in the
                                    // same order as the join.
                                    HealthCheckerFeedback.LogTableError("cserno", orphanFKsReader, "Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" + orphanFKsReader["ce_chref"].ToKeyDisplayText() + "|" + orphanFKsReader["ce_cgline"].ToKeyDisplayText() + "'", "ce_cnref|ce_cusref", "Stock Reference|Serial Number", progressBarOverflow == 0);
                                    progressBarOverflow++;
                                    if (progressBarOverflow == 100000)
                                        progressBarOverflow = 0;
                                }

                                orphanFKsReader.Close();
                                orphanFKsReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,cgline,Orphans");
                    }

                    // Logged whenever the referential-integrity rule is on, even if neither orphan
                    // check ran because of missing columns or cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cserno,Orphans");
                }

                #endregion Orphan Checking
            }

            // Paired with the phase start above and reached on every path, including when cserno
            // does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
