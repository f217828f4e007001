/*
 * Checks the hwkpat table of a SQL Server company database row by row, and reports bad values and
 * duplicate keys through HealthCheckerFeedback. The method first reads the column names. It then
 * builds three lists of columns to test, each limited to columns that exist and, for two of them,
 * to rule types that DoCheckRule enables. One forward-only reader pass applies the checks to every
 * row, and a per-row list keeps a column that failed to read from being tested again. Grouped
 * queries then find repeated hc_code and id values, and ProcessCancelled is polled before each row
 * and each duplicate query.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs all hwkpat checks for one health-check pass. If the table is absent, it only logs
        /// the phase start and end, so the caller still gets a balanced phase.
        /// </summary>
        private void ValidateTable_hwkpat()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hwkpat", "hwkpat", "Pattern Headers");
            // A missing table is not reported as an error here; every check below is simply
            // skipped.
            if (Database.DoesTableExist("hwkpat"))
            {
                // Every later list is built only from names found in this array, so a column
                // absent from the table is never read by name or by ordinal.
                string[] allFieldNames = Database.GetAllFieldNames("hwkpat");
                #region Process field[s] with zero default rules, if any
                List<string> zeroDefaultFields = new List<string>();
                // id is read first, by name, so that a value the reader cannot convert is caught
                // and logged before the empty-or-zero pass tries to read it.
                if (DoCheckRule(HealthCheckerRuleTypes.Default0) && allFieldNames.Contains("id")) zeroDefaultFields.Add("id");
                #endregion
                #region Process date[s] field[s], if any
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The stored index is later used as the reader ordinal for SELECT *. This relies
                // on GetAllFieldNames returning columns in the same order as the query does.
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && allFieldNames.Contains("hc_sdate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("hc_sdate"), "hc_sdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && allFieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Date) && allFieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                #endregion
                #region Process empty or zero value fields rules, if any
                // Unlike the two lists above, this one is filled without a rule check. The
                // EmptyOrZero rule is tested per field inside the row loop, so with the rule off
                // the scan still runs but logs nothing from this list.
                List<KeyValuePair<int, string>> emptyOrZeroFields = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) emptyOrZeroFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) emptyOrZeroFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) emptyOrZeroFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) emptyOrZeroFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("hc_code")) emptyOrZeroFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("hc_code"), "hc_code"));
                if (allFieldNames.Contains("hc_desc")) emptyOrZeroFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("hc_desc"), "hc_desc"));
                #endregion
                // Do at least one validation
                if (zeroDefaultFields.Count > 0 || dateFields.Count > 0 || emptyOrZeroFields.Count > 0)
                {
                    // Validate each row in the table
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                        // The timing key opened here must match the LogEndTime key after the loop,
                        // which runs even when no reader was returned.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hwkpat,Summary,Invalid values");
                        // SELECT * is needed because the ordinals stored in dateFields and
                        // emptyOrZeroFields index into this result set.
                        SqlDataReader tableReader = Database.GetDataReader("SELECT * FROM [hwkpat]", "hwkpat");
                        // A null reader skips the row checks entirely, but the timing entry is
                        // still ended below.
                        if (tableReader != null)
                        {
                            int iRow = 0;
                            // Starts true and is cleared after the first error or warning from the
                            // read and empty-or-zero checks. Only the first such entry of the
                            // whole scan receives true.
                            bool firstLogEntry = true;
                            int iPage = 0;
                            string value = string.Empty;
                            // Cancellation is checked before each Read, so a cancelled run stops
                            // between rows and still closes the reader and ends the timing entry.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
                            {
                                // Holds, for the current row only, the zero-default fields whose
                                // read threw InvalidOperationException. The empty-or-zero pass
                                // skips these, so a field that could not be read is not read
                                // again.
                                List<string> fieldsProcessed = new List<string>();
                                #region Process field[s] with a zero default rule first, if any
                                foreach (string fieldName in zeroDefaultFields)
                                {
                                    // Reading by name converts the stored value, which is where a
                                    // value the reader cannot convert raises an exception.
                                    try
                                    {
                                        // Get the value
                                        value = tableReader[fieldName].ToString();
                                    }
                                    catch (InvalidOperationException ex)
                                    {
                                        // The matching depends on the exact text of the provider
                                        // message. This prefix gets the wording about a value too
                                        // large for the field, and any other
                                        // InvalidOperationException is logged with its own
                                        // message.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Cannot read value from 'hwkpat." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "hc_code", "Pattern Code", firstLogEntry);
                                        else
                                            HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Cannot read value from 'hwkpat." + fieldName + "'. Reason: " + ex.Message + ".", "hc_code", "Pattern Code", firstLogEntry);
                                        // Only this handler marks the field as processed. After
                                        // the general handler below, the same field is still
                                        // tested in the empty-or-zero pass.
                                        fieldsProcessed.Add(fieldName);
                                        firstLogEntry = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Other exceptions are logged with the row identified by
                                        // hc_code, but the field stays in the later checks.
                                        HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Cannot read value from 'hwkpat." + fieldName + "'. Reason: " + ex.Message + ".", "hc_code", "Pattern Code", firstLogEntry);
                                        firstLogEntry = false;
                                    }
                                    // The counter advances once per zero-default field read, not
                                    // once per row. With only id in the list it tracks the row
                                    // count, and with the Default0 rule off no batch messages are
                                    // logged.
                                    iRow++;
                                    // Example: at the 100000th increment iPage becomes 1 and
                                    // "batch 1" is logged, then iRow restarts from zero; at the
                                    // 200000th, "batch 2".
                                    if (iRow == 100000)
                                    {
                                        iPage++;
                                        HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", iPage));
                                        iRow = 0;
                                    }
                                }
                                #endregion
                                #region Process date[s] field[s] here, if any
                                // Date findings are always logged with the first-entry flag set to
                                // true and the row identified by id, and they never clear
                                // firstLogEntry.
                                foreach (KeyValuePair<int, string> field in dateFields)
                                {
                                    // NULL dates are skipped here; whether a NULL is acceptable is
                                    // decided by the empty-or-zero pass.
                                    if (!tableReader.IsDBNull(field.Key))
                                    {
                                        // Only years before 1899 are flagged. For example, 1700 is
                                        // an error, 1850 is a warning, and 1899 or later passes.
                                        if (tableReader.GetDateTime(field.Key).Year < 1899)
                                        {
                                            DateTime value2 = tableReader.GetDateTime(field.Key);
                                            // 1753 is the lowest year the SQL Server datetime type
                                            // can store, so earlier values are errors and years
                                            // 1753 to 1898 are only suspect.
                                            if (value2.Year < 1753)
                                                HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Invalid date '" + value2.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            else
                                                HealthCheckerFeedback.LogTableWarning("hwkpat", tableReader, "Suspect date '" + value2.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                                #endregion
                                #region Process fields where value cannot be empty or zero, if any
                                // See if we are checking a 'deleted' record (state is 2) - if so a warning is all we display, no error
                                bool isDeletedRecord = allFieldNames.Contains("state") && tableReader["state"].ToString() == "2";
                                // Rows with state 2 turn every empty-or-zero finding below from an
                                // error into a warning. The read and date findings above are not
                                // affected.
                                foreach (KeyValuePair<int, string> field in emptyOrZeroFields)
                                {
                                    // Skip fields we have processed first
                                    if (!fieldsProcessed.Contains(field.Value))
                                    {
                                        // Each case repeats the EmptyOrZero rule test, so with
                                        // that rule disabled none of these fields is reported even
                                        // though the list was filled.
                                        switch (field.Value)
                                        {
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                                {
                                                    // A NULL id always counts as empty. A zero id counts
                                                    // only outside a pre-migration check; during one,
                                                    // zero is not flagged.
                                                    if (tableReader.IsDBNull(field.Key) ||
                                                        (tableReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                    {
                                                        // The message is the same for the error and the
                                                        // warning; only the severity changes with
                                                        // isDeletedRecord.
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("hwkpat", tableReader, "Field 'hwkpat.id' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Field 'hwkpat.id' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        // Cleared after any entry, warning or error, so
                                                        // later entries from any row pass false.
                                                        firstLogEntry = false;
                                                    }
                                                }
                                                break;
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                                {
                                                    // A date equal to VariantBlankDate is treated like
                                                    // NULL, so a blank placeholder date counts as
                                                    // missing.
                                                    if (tableReader.IsDBNull(field.Key) ||
                                                        (tableReader.GetDateTime(field.Key) == VariantBlankDate))
                                                    {
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("hwkpat", tableReader, "Field 'hwkpat.datecreated' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Field 'hwkpat.datecreated' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                                {
                                                    if (tableReader.IsDBNull(field.Key) ||
                                                        (tableReader.GetDateTime(field.Key) == VariantBlankDate))
                                                    {
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("hwkpat", tableReader, "Field 'hwkpat.datemodified' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Field 'hwkpat.datemodified' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                                break;
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                                {
                                                    // state is read as a 16-bit integer, and NULL or 0
                                                    // counts as empty. A row with such a state cannot
                                                    // have state 2, so this case always logs an error
                                                    // when it fires.
                                                    if (tableReader.IsDBNull(field.Key) ||
                                                        (tableReader.GetInt16Safe(field.Key) == 0))
                                                    {
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("hwkpat", tableReader, "Field 'hwkpat.state' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Field 'hwkpat.state' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                                break;
                                            case "hc_code":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                                {
                                                    // Text columns count as empty when NULL or when
                                                    // GetStringSafe returns exactly the empty string.
                                                    if (tableReader.IsDBNull(field.Key) ||
                                                        (tableReader.GetStringSafe(field.Key) == ""))
                                                    {
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("hwkpat", tableReader, "Field 'hwkpat.hc_code' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Field 'hwkpat.hc_code' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                                break;
                                            case "hc_desc":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOrZero))
                                                {
                                                    if (tableReader.IsDBNull(field.Key) ||
                                                        (tableReader.GetStringSafe(field.Key) == ""))
                                                    {
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("hwkpat", tableReader, "Field 'hwkpat.hc_desc' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Field 'hwkpat.hc_desc' value is empty but should have a value", "hc_code", "Pattern Code", firstLogEntry);
                                                        firstLogEntry = false;
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                                #endregion
                            }
                            // The reader is closed once the loop ends, whether it ran out of rows
                            // or was cancelled.
                            tableReader.Close();
                            tableReader = null;
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hwkpat,Summary,Invalid values");
                    }
                }
                #region Duplicate checker
                // Duplicate checks run under their own rule, whether or not the row scan above
                // ran.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hwkpat,Summary,Duplicates");
                    // 'hc_code'
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        allFieldNames.Contains("hc_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The grouping returns one row per repeated hc_code, so each duplicated
                        // code is logged once however many copies exist. NULL codes also group
                        // together.
                        SqlDataReader tableReader = Database.GetDataReader("SELECT [hc_code], count(*) FROM [hwkpat] GROUP BY [hc_code] HAVING count(*) > 1", "hwkpat");
                        if (tableReader != null)
                        {
                            // logEntryCount == 0 is passed as the first-entry flag. Because of the
                            // reset below, the 1st, 100001st and 200001st entries and so on are
                            // logged with true.
                            int logEntryCount = 0;
                            while (tableReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Duplicate values '" + tableReader.GetExpression("hc_code") + "' found in 'hc_code'. This should be unique.", "hc_code", "Pattern Code", logEntryCount == 0);
                                logEntryCount++;
                                if (logEntryCount == 100000)
                                    logEntryCount = 0;
                            }
                            tableReader.Close();
                            tableReader = null;
                        }
                    }
                    // 'id' - Don't do this for PreMigrationHealthCheck (duplicates expected until fields are re-populated post creation)
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !IsPreMigrationHealthCheck &&
                        allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // id duplicates are skipped during a pre-migration check. Otherwise the
                        // same grouping pattern as for hc_code is used, with the row identified by
                        // id.
                        SqlDataReader tableReader = Database.GetDataReader("SELECT [id], count(*) FROM [hwkpat] GROUP BY [id] HAVING count(*) > 1", "hwkpat");
                        if (tableReader != null)
                        {
                            int logEntryCount = 0;
                            while (tableReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("hwkpat", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", logEntryCount == 0);
                                logEntryCount++;
                                if (logEntryCount == 100000)
                                    logEntryCount = 0;
                            }
                            tableReader.Close();
                            tableReader = null;
                        }
                    }
                    // Closes the duplicates timing entry even when cancellation skipped both
                    // queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hwkpat,Summary,Duplicates");
                }
                #endregion
            }
            // Runs on every path and pairs with the LogPhaseStart at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
