/*
 * Checks the cnxtra table of a FoxPro company database for bad data and reports each finding
 * through HealthCheckerFeedback as an error or a warning. The method first confirms the table
 * exists and reads its column names. It then builds lists of columns to inspect, each guarded by
 * that column's presence and, for some lists, by whether DoCheckRule enables the matching rule.
 * One forward pass over the rows tries reading string-coerced columns, flags very old dates, and
 * tests required and range-limited columns. Separate SQL queries follow for duplicate id values
 * and for rows whose keys match nothing in clndct or cname, each bracketed by start and end times
 * inside one phase.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region cnxtra Validate Table functions
        /// <summary>
        /// Runs the cnxtra checks in a fixed order: invalid values, then duplicates, then orphans.
        /// A section is skipped when its columns are missing or its rule is off. The duplicate and
        /// orphan sections are also skipped when the run was cancelled before they start. Once
        /// their readers are open, those loops read to the end without checking cancellation again.
        /// </summary>
        private void ValidateTable_cnxtra()
        {
            // Opened before the existence test, so the LogPhaseEnd at the bottom pairs with it
            // even when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table cnxtra", "cnxtra", "Stock Name Extra");

            #region Validate Table Details

            // When the table is missing, nothing is checked or reported apart from the phase start
            // and end.
            if (Database.DoesTableExist("cnxtra"))
            {
                // Every later check depends on this array: a check is only set up for a column
                // that appears in it. Contains here is the LINQ match using the default string
                // comparer, so it is case-sensitive and names must match exactly.
                string[] fieldNames = Database.GetAllFieldNames("cnxtra", "");

                // Columns whose values are read through the indexer only to test whether the
                // provider can convert them. A read failure marks the column as unreadable for
                // that row.
                List<string> stringTypeCoerceFields = new List<string>();
                #region check for string space/length
                // The three coerce candidates are each gated by the same rule and by their own
                // presence, so with the rule off this list stays empty and the read test is
                // skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForStringTypeCoerce))
                {
                    if (fieldNames.Contains("id"))
                        stringTypeCoerceFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForStringTypeCoerce))
                {
                    if (fieldNames.Contains("cnx_type"))
                        stringTypeCoerceFields.Add("cnx_type");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForStringTypeCoerce))
                {
                    if (fieldNames.Contains("cnx_val01"))
                        stringTypeCoerceFields.Add("cnx_val01");
                }
                #endregion

                #region check for invalid dates
                // Holds pairs of reader ordinal and column name. The ordinal is the array index
                // plus one because the data query puts recno first. For example, a datecreated at
                // index 2 in fieldNames is read at ordinal 3.
                List<KeyValuePair<int, string>> invalidIgnoreBlankDateColumns = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates))
                {
                    if (fieldNames.Contains("datecreated"))
                        invalidIgnoreBlankDateColumns.Add(new KeyValuePair<int, string>(
                            fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates))
                {
                    if (fieldNames.Contains("datemodified"))
                        invalidIgnoreBlankDateColumns.Add(new KeyValuePair<int, string>(
                            fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                #endregion

                #region "Check for Null values in NOT NULL fields"
                // Unlike the two lists above, this one is filled whether or not any rule is
                // enabled, because the rule checks happen per row inside the switch. cnx_type and
                // cnx_val01 are listed here, but they are range-checked rather than tested for
                // empty values.
                List<KeyValuePair<int, string>> checkForRequiredFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    checkForRequiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    checkForRequiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    checkForRequiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    checkForRequiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("cnx_ref"))
                    checkForRequiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cnx_ref") + 1, "cnx_ref"));
                if (fieldNames.Contains("cnx_type"))
                    checkForRequiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cnx_type") + 1, "cnx_type"));
                if (fieldNames.Contains("cnx_val01"))
                    checkForRequiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cnx_val01") + 1, "cnx_val01"));

                // The scan runs if any list has entries. Because checkForRequiredFields fills on
                // column presence alone, the pass runs whenever any of its seven columns exists,
                // even if every rule is off.
                if ((stringTypeCoerceFields.Count > 0) ||
                    (invalidIgnoreBlankDateColumns.Count > 0) ||
                    (checkForRequiredFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Timed under the same key that LogEndTime receives after the scan.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cnxtra,Summary,Invalid values");

                    // recno comes first, so the columns from * start at ordinal 1, which the +1
                    // offsets above rely on.
                    OleDbDataReader settingsReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cnxtra", "cnxtra", "");
                    // When GetDataReader returns null, the row checks are skipped but the end time
                    // is still logged.
                    if (settingsReader != null)
                    {
                        int processedRecs = 0;
                        // Passed as the last argument of most messages in this pass. It is true
                        // only until the first such message is logged, then stays false for the
                        // rest of the scan, across all later rows.
                        bool OtherErrorsDisplayed = true;
                        int enterCount = 0;
                        string getVal = string.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops between
                        // rows and still reaches the Close call below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (settingsReader.Read()))
                        {
                            // Reset for each row. It records the coerce columns whose read threw
                            // InvalidOperationException on this row, so their required-field and
                            // range checks are skipped below.
                            List<string> nonStandardStringTypes = new List<string>();
                            foreach (string checkString in stringTypeCoerceFields)
                            {
                                try
                                {
                                    // The value itself is discarded; only whether the conversion
                                    // to string succeeds matters.
                                    getVal = settingsReader[checkString].ToString();
                                }
                                catch (InvalidOperationException iex)
                                {
                                    // A decimal conversion failure from the provider gets a
                                    // specific message naming an over-large value as the likely
                                    // cause. Other InvalidOperationExceptions carry the provider's
                                    // own text.
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Cannot read value from 'cnxtra." + checkString + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", OtherErrorsDisplayed);
                                    else
                                        HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Cannot read value from 'cnxtra." + checkString + "'. Reason: " + iex.Message + ".", "id", "Unique ID", OtherErrorsDisplayed);

                                    // Only InvalidOperationException failures are recorded here. A
                                    // column that fails with any other exception still goes
                                    // through its required-field or range checks on this row.
                                    nonStandardStringTypes.Add(checkString);
                                    OtherErrorsDisplayed = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Cannot read value from 'cnxtra." + checkString + "'. Reason: " + ex.Message + ".", "id", "Unique ID", OtherErrorsDisplayed);
                                    OtherErrorsDisplayed = false;
                                }

                                // Counted once per coerce column read, not once per row. With all
                                // three coerce columns present, the batch message appears about
                                // every 33,333 rows.
                                processedRecs++;

                                // At 100000 the counter resets, so enterCount numbers the batches
                                // 1, 2, 3 and so on.
                                if (processedRecs == 100000)
                                {
                                    enterCount++;
                                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values batch " + enterCount);
                                    processedRecs = 0;
                                }
                            }

                            #region validate dates
                            foreach (KeyValuePair<int, string> checkColumn in invalidIgnoreBlankDateColumns)
                            {
                                // Ignore empty date fields. This check is not for fields that are not to be saved as 
                                // NULLS but essentially have empty values in the DBF table. These fields could be saved 
                                // as a '{1899-12-30 00:00:00.000}' date in the VariantBlankDate variable.
                                if ((!settingsReader.IsDBNull(checkColumn.Key)) &&
                                    (settingsReader.GetDateTime(checkColumn.Key).Year < 1899))
                                {
                                    // Rows reach this point only with a non-null date before 1899.
                                    // A year below 1753 is an error and 1753 to 1898 is a warning.
                                    // For example, 1750 gives an error, 1850 gives a warning, and
                                    // 1900 is not reported.
                                    DateTime chkColValue = settingsReader.GetDateTime(checkColumn.Key);
                                    // Date messages always pass true and leave
                                    // OtherErrorsDisplayed unchanged, so they do not affect the
                                    // flag used by the other messages.
                                    if (chkColValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Invalid date '" +
                                            chkColValue.ToString("dd/MM/yyyy") + "' in field '" + checkColumn.Value +
                                            "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID",
                                            true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cnxtra", settingsReader, "Suspect date '" +
                                            chkColValue.ToString("dd/MM/yyyy") + "' in field '" + checkColumn.Value +
                                            "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion

                            #region validate fields
                            // Rows whose state reads as "2" have their empty-value findings
                            // lowered from errors to warnings. Range findings on cnx_type and
                            // cnx_val01 are not affected. The presence test comes first so the
                            // indexer is never asked for a missing state column. A null state
                            // converts to an empty string and so never matches.
                            var spExclusion = (fieldNames.Contains("state")) && (settingsReader["state"].ToString() == "2");

                            foreach (KeyValuePair<int, string> checkColumn in checkForRequiredFields)
                            {
                                // A column already reported as unreadable on this row is not read
                                // or checked again.
                                if (!nonStandardStringTypes.Contains(checkColumn.Value))
                                {
                                    switch (checkColumn.Value)
                                    {
                                        case "id":
                                            // With the rule off, nothing is reported for id. Null
                                            // always counts as empty. Zero counts as empty only
                                            // outside a pre-migration check, so a zero id passes
                                            // before migration.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullToNotNullFields))
                                            {
                                                if ((settingsReader.IsDBNull(checkColumn.Key)) ||
                                                    ((settingsReader.GetDecimalSafe(checkColumn.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (spExclusion)
                                                        HealthCheckerFeedback.LogTableWarning("cnxtra", settingsReader, "Field 'cnxtra.id' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Field 'cnxtra.id' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);

                                                    OtherErrorsDisplayed = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullToNotNullFields))
                                            {
                                                // A null value, or one equal to VariantBlankDate,
                                                // counts as empty; datemodified below follows the
                                                // same test.
                                                if ((settingsReader.IsDBNull(checkColumn.Key)) ||
                                                    (settingsReader.GetDateTime(checkColumn.Key) == VariantBlankDate))
                                                {
                                                    if (spExclusion)
                                                        HealthCheckerFeedback.LogTableWarning("cnxtra", settingsReader, "Field 'cnxtra.datecreated' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Field 'cnxtra.datecreated' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);

                                                    OtherErrorsDisplayed = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullToNotNullFields))
                                            {
                                                if ((settingsReader.IsDBNull(checkColumn.Key)) ||
                                                    (settingsReader.GetDateTime(checkColumn.Key) == VariantBlankDate))
                                                {
                                                    if (spExclusion)
                                                        HealthCheckerFeedback.LogTableWarning("cnxtra", settingsReader, "Field 'cnxtra.datemodified' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Field 'cnxtra.datemodified' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);

                                                    OtherErrorsDisplayed = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullToNotNullFields))
                                            {
                                                // Null or zero counts as empty for state. A zero
                                                // state is always reported as an error, because the
                                                // warning path needs the state to read "2".
                                                if ((settingsReader.IsDBNull(checkColumn.Key)) ||
                                                    (settingsReader.GetInt16Safe(checkColumn.Key) == 0))
                                                {
                                                    if (spExclusion)
                                                        HealthCheckerFeedback.LogTableWarning("cnxtra", settingsReader, "Field 'cnxtra.state' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Field 'cnxtra.state' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);

                                                    OtherErrorsDisplayed = false;
                                                }
                                            }
                                            break;
                                        case "cnx_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNullToNotNullFields))
                                            {
                                                // Null, or an empty string from GetStringSafe,
                                                // counts as empty. The cname orphan query below
                                                // leaves out these same empty references.
                                                if ((settingsReader.IsDBNull(checkColumn.Key)) ||
                                                    (settingsReader.GetStringSafe(checkColumn.Key) == ""))
                                                {
                                                    if (spExclusion)
                                                        HealthCheckerFeedback.LogTableWarning("cnxtra", settingsReader, "Field 'cnxtra.cnx_ref' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Field 'cnxtra.cnx_ref' value is empty but should have a value", "id", "Unique ID", OtherErrorsDisplayed);

                                                    OtherErrorsDisplayed = false;
                                                }
                                            }
                                            break;
                                        case "cnx_type":
                                            // cnx_type is range-checked rather than tested for
                                            // emptiness. A non-null, non-zero value below -999 is
                                            // an error regardless of spExclusion. Null values are
                                            // never reported here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueLessThanMinDefinedValue))
                                            {
                                                if (!settingsReader.IsDBNull(checkColumn.Key))
                                                {
                                                    // The value from GetDecimalSafe is used only for the
                                                    // zero test and the message text; FieldValueIsLess
                                                    // compares the field itself.
                                                    decimal checkValue = settingsReader.GetDecimalSafe(checkColumn.Key);
                                                    decimal minCheckValue = new decimal(-999);
                                                    // Zero lies inside the allowed range, so skipping it
                                                    // only saves the comparison call.
                                                    if (checkValue != 0)
                                                    {
                                                        if (settingsReader.FieldValueIsLess(checkColumn.Key, minCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Field 'cnxtra.cnx_type' value '" +
                                                                checkValue + "' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", OtherErrorsDisplayed);

                                                            OtherErrorsDisplayed = false;
                                                        }
                                                    }
                                                }
                                            }
                                            // The upper bound is checked separately, with its own
                                            // read. For example, a stored 10000 is reported
                                            // against the 9999 maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueGreaterThanMaxDefinedValue))
                                            {
                                                if (!settingsReader.IsDBNull(checkColumn.Key))
                                                {
                                                    decimal checkValue = settingsReader.GetDecimalSafe(checkColumn.Key);
                                                    decimal maxCheckValue = new decimal(9999);
                                                    if (checkValue != 0)
                                                    {
                                                        if (settingsReader.FieldValueIsGreater(checkColumn.Key, maxCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("cnxtra", settingsReader, "Field 'cnxtra.cnx_type' value '" +
                                                                checkValue + "' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", OtherErrorsDisplayed);

                                                            OtherErrorsDisplayed = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "cnx_val01":
                                            // cnx_val01 follows the same zero-skipping pattern
                                            // with much wider bounds, -99999999999 to
                                            // 999999999999. Out-of-range values are reported as
                                            // warnings rather than errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueLessThanMinDefinedValue))
                                            {
                                                if (!settingsReader.IsDBNull(checkColumn.Key))
                                                {
                                                    decimal checkValue = settingsReader.GetDecimalSafe(checkColumn.Key);
                                                    // These literals exceed the int range, so they are
                                                    // long values passed to the decimal(long)
                                                    // constructor.
                                                    decimal minCheckValue = new decimal(-99999999999);
                                                    if (checkValue != 0)
                                                    {
                                                        if (settingsReader.FieldValueIsLess(checkColumn.Key, minCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("cnxtra", settingsReader, "Field 'cnxtra.cnx_val01' value '" +
                                                                checkValue + "' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", OtherErrorsDisplayed);

                                                            OtherErrorsDisplayed = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForValueGreaterThanMaxDefinedValue))
                                            {
                                                if (!settingsReader.IsDBNull(checkColumn.Key))
                                                {
                                                    decimal checkValue = settingsReader.GetDecimalSafe(checkColumn.Key);
                                                    decimal maxCheckValue = new decimal(999999999999);
                                                    if (checkValue != 0)
                                                    {
                                                        if (settingsReader.FieldValueIsGreater(checkColumn.Key, maxCheckValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("cnxtra", settingsReader, "Field 'cnxtra.cnx_val01' value '" +
                                                                checkValue + "' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", OtherErrorsDisplayed);

                                                            OtherErrorsDisplayed = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            #endregion
                        }

                        // Closed after the loop, whether it ended at the last row or on
                        // cancellation.
                        settingsReader.Close();
                        settingsReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,Summary,Invalid values");
                }
                #endregion

                #region check for duplicate values
                // The duplicate section's start and end times are logged only when this rule is
                // on, even if the id test inside is then skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cnxtra,Summary,Duplicates");

                    #region check for duplicate ID field
                    // Pre-migration runs skip the duplicate id test entirely, in the same way that
                    // they accept a zero id above.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
                        (!IsPreMigrationHealthCheck) &&
                        (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once. A value
                        // stored three times is therefore reported once, not three times.
                        OleDbDataReader checkReader = Database.GetDataReader("SELECT id, count(*) FROM cnxtra GROUP BY id HAVING count(*) > 1", "cnxtra", "");
                        if (checkReader != null)
                        {
                            int processedRecs = 0;
                            while (checkReader.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time the counter wraps at 100000, which means rows 1, 100001,
                                // 200001 and so on.
                                HealthCheckerFeedback.LogTableError("cnxtra", checkReader, "Duplicate values '" +
                                    checkReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (processedRecs == 0));

                                processedRecs++;

                                if (processedRecs == 100000)
                                    processedRecs = 0;
                            }

                            checkReader.Close();
                            checkReader = null;
                        }
                    }
                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,Summary,Duplicates");
                }
                #endregion

                #region check for orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedRecords))
                {
                    #region check for Orphans
                    // Needs both key columns on the child table. If the parent lacks clc_code, the
                    // query is skipped but the start and end times are still logged.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
                        (fieldNames.Contains("cnx_code01")) &&
                        (fieldNames.Contains("cnx_type")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cnxtra,clndct,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentAllFields = Database.GetAllFieldNames("clndct", "cnxtra");
                        if (parentAllFields.Contains("clc_code"))
                        {
                            // The join matches the first four characters of cnx_code01 to
                            // clc_code, and only when cnx_type is 1. The WHERE clause also
                            // requires cnx_type 1, so rows of any other type are never reported,
                            // whatever their code.
                            OleDbDataReader checkReader = Database.GetDataReader("SELECT RecNo() as recno, child.* " +
                                "FROM cnxtra child " +
                                "LEFT OUTER JOIN clndct parent on Substr(child.cnx_code01, 1, 4) == parent.clc_code and child.cnx_type == 1 " +
                                "where IsNull(parent.clc_code) and (Substr(child.cnx_code01, 1, 4) != \"\" or child.cnx_type != 0) and (child.cnx_type == 1)", "cnxtra", "");
                            if (checkReader != null)
                            {
                                int processedRecs = 0;
                                while (checkReader.Read())
                                {
                                    // PadRight(255) ensures at least four characters before
                                    // Substring(0, 4), so a short code such as "AB" becomes "AB  "
                                    // instead of throwing. The key is shown as that code part and
                                    // cnx_type joined by a bar.
                                    HealthCheckerFeedback.LogTableError("cnxtra", checkReader, "Referential integrity issue. No matching record can be found in 'clndct' for foreign key '" +
                                        checkReader["cnx_code01"].ToString().PadRight(255).Substring(0, 4).ToKeyDisplayText() + "|" + checkReader["cnx_type"].ToKeyDisplayText() + "'", "id", "Unique ID", (processedRecs == 0));

                                    processedRecs++;

                                    if (processedRecs == 100000)
                                        processedRecs = 0;
                                }

                                checkReader.Close();
                                checkReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,clndct,Orphans");
                    }
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) &&
                        (fieldNames.Contains("cnx_ref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cnxtra,cname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentAllFields = Database.GetAllFieldNames("cname", "cnxtra");
                        if (parentAllFields.Contains("cn_ref"))
                        {
                            // Reports rows with a non-empty cnx_ref that matches no cn_ref in
                            // cname. Empty references are left to the required-field check above.
                            OleDbDataReader checkReader = Database.GetDataReader("SELECT RecNo() as recno, child.* " +
                                "FROM cnxtra child " +
                                "LEFT OUTER JOIN cname parent on child.cnx_ref == parent.cn_ref " +
                                "where IsNull(parent.cn_ref) and (child.cnx_ref != \"\") ", "cnxtra", "");
                            if (checkReader != null)
                            {
                                int processedRecs = 0;
                                while (checkReader.Read())
                                {
                                    // The first row and every 100000th row after a counter wrap
                                    // pass true as the last argument, the same pattern used for
                                    // duplicates.
                                    HealthCheckerFeedback.LogTableError("cnxtra", checkReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" +
                                        checkReader["cnx_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", (processedRecs == 0));

                                    processedRecs++;

                                    if (processedRecs == 100000)
                                        processedRecs = 0;
                                }

                                checkReader.Close();
                                checkReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,cname,Orphans");
                    }
                    #endregion

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,Orphans");
                }
                #endregion
            }
            #endregion

            // Closes the phase opened at the start. It is reached whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
