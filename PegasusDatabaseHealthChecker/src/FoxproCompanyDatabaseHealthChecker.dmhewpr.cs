/*
 * Validates the CRM working pattern table dmhewpr as one phase of a Foxpro company database health
 * check, logging errors and warnings through HealthCheckerFeedback. After confirming the table
 * exists, it reads the field list once and builds per-rule column lists, which drive a single
 * row-by-row pass for unreadable numbers, very old dates and empty required values. It then runs
 * grouped queries for duplicate contid and id values and a left join against dmcont for orphaned
 * contid keys. Each check is gated by DoCheckRule and the cancel flag, and each opened reader is
 * closed before the next query is issued.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This is the main class that performs the health check.
    /// </summary>
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Check Database Table [dmhewpr]

        /// <summary>
        /// Checks the Foxpro Company data in the table 'dmhewpr'.
        /// </summary>
        private void ValidateTable_dmhewpr()
        {
            // Opens the phase; LogPhaseEnd at the end of the method closes it whether or not the
            // table exists.
            HealthCheckerFeedback.LogPhaseStart("Table dmhewpr", "dmhewpr", "CRM Working Pattern");

            // When the table is absent, no checks run and only the phase start and end are logged.
            if (Database.DoesTableExist("dmhewpr"))
            {
                // Names of numeric columns read by name during the scan to catch values the
                // provider cannot convert.
                List<String> delQuickFixColumnNumbers = new List<String>();
                // Pairs of reader ordinal and column name for the empty-value checks; built
                // whatever rules are on, because each check inside the scan tests the default
                // values rule itself.
                List<KeyValuePair<Int32, String>> canClearPreMigration = new List<KeyValuePair<int, string>>();
                // Pairs of reader ordinal and column name for the date range check.
                List<KeyValuePair<Int32, String>> companyDate = new List<KeyValuePair<int, string>>();

                // Read once and reused for every column test, so a column missing from this copy
                // of the table is simply not checked.
                string[] fieldNames = Database.GetAllFieldNames("dmhewpr");

                // Numeric columns are only tested when the overflow rule is on; otherwise the list
                // stays empty and its loop in the scan does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                {
                    if (fieldNames.Contains("id"))
                        delQuickFixColumnNumbers.Add("id");

                    if (fieldNames.Contains("contid"))
                        delQuickFixColumnNumbers.Add("contid");
                }

                // The date list is only filled when the date format rule is on, so an empty list
                // makes the date loop a no-op.
                if (DoCheckRule(HealthCheckerRuleTypes.DateFormat))
                {
                    // Ordinals add one because the scan query puts recno at ordinal 0 ahead of the
                    // table's own fields; a field at array index 2 is read at ordinal 3.
                    if (fieldNames.Contains("datecreated"))
                        companyDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                    if (fieldNames.Contains("datemodified"))
                        companyDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                    if (fieldNames.Contains("hw_date"))
                        companyDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hw_date") + 1, "hw_date"));

                    if (fieldNames.Contains("sq_crdate"))
                        companyDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                    if (fieldNames.Contains("sq_amdate"))
                        companyDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                }

                // These columns are listed whatever rules are on; the default values rule is
                // tested per row instead.
                if (fieldNames.Contains("id"))
                    canClearPreMigration.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

                if (fieldNames.Contains("datecreated"))
                    canClearPreMigration.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    canClearPreMigration.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (fieldNames.Contains("state"))
                    canClearPreMigration.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                if (fieldNames.Contains("contid"))
                    canClearPreMigration.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("contid") + 1, "contid"));

                if (fieldNames.Contains("hw_code"))
                    canClearPreMigration.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hw_code") + 1, "hw_code"));

                // The full table scan is skipped when no list has a column to check.
                if (delQuickFixColumnNumbers.Count > 0 || companyDate.Count > 0 || canClearPreMigration.Count > 0)
                {
                    // We will loop through the table here.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Start and end timings share the same key string, so the two must be changed
                    // together.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhewpr,Summary,Invalid values");
                    // RecNo() supplies the recno column at ordinal 0, which the +1 offsets above
                    // account for; if no reader comes back the scan is skipped but the timing
                    // still ends.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmhewpr", "dmhewpr");

                    if (reader != null)
                    {
                        // batchCount and bulkProcessCount only drive progress messages;
                        // firstRecord is passed to the logger and becomes false after the first
                        // logged problem in the scan.
                        int batchCount = 0;
                        bool firstRecord = true;
                        int bulkProcessCount = 0;
                        string invalidIntUpdateValue = string.Empty;

                        // Cancellation is checked before each row, so a cancel stops the scan once
                        // the current row is finished.
                        while (!(HealthCheckerFeedback.Result.ProcessCancelled) && reader.Read())
                        {
                            // Columns found unreadable on this row, so the empty-value checks
                            // below do not read them again.
                            List<String> invalidColumns = new List<string>();

                            foreach (String col in delQuickFixColumnNumbers)
                            {
                                try
                                {
                                    // Converting to string forces the provider to read the value;
                                    // the result is not otherwise used.
                                    invalidIntUpdateValue = reader[col].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This provider message marks a stored number too large for
                                    // its column, so it gets a plainer explanation; other messages
                                    // are logged as they come.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Cannot read value from 'dmhewpr." + col + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "contid", "Contact ID", firstRecord);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Cannot read value from 'dmhewpr." + col + "'. Reason: " + ex.Message + ".", "contid", "Contact ID", firstRecord);

                                    // Only this branch marks the column as unreadable for the rest
                                    // of the row.
                                    invalidColumns.Add(col);
                                    firstRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is logged the same way, but the
                                    // column stays eligible for the empty-value checks below.
                                    HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Cannot read value from 'dmhewpr." + col + "'. Reason: " + ex.Message + ".", "contid", "Contact ID", firstRecord);
                                    firstRecord = false;
                                }

                                // Counts column reads rather than rows, so with both id and contid
                                // listed a batch message appears every 50,000 rows.
                                batchCount++;

                                if (batchCount == 100000)
                                {
                                    // bulkProcessCount numbers the batch messages, so the first
                                    // message says batch 1.
                                    bulkProcessCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", bulkProcessCount));
                                    batchCount = 0;
                                }
                            }

                            foreach (KeyValuePair<Int32, String> col in companyDate)
                            {
                                // Null dates are skipped here; only non-null values are range
                                // checked.
                                if (!reader.IsDBNull(col.Key))
                                {
                                    // Worked example: a year of 1600 is below 1753 and logs an
                                    // error, 1850 logs a warning, and 1899 or later passes.
                                    if (reader.GetDateTime(col.Key).Year < 1899)
                                    {
                                        DateTime invalidDate = reader.GetDateTime(col.Key);

                                        if (invalidDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + col.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmhewpr", reader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + col.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A state of 2 turns every empty-value error on this row into a
                            // warning; when the table has no state column this stays false.
                            bool preMigrationEmpty = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                            foreach (KeyValuePair<Int32, String> kvp in canClearPreMigration)
                            {
                                if (!invalidColumns.Contains(kvp.Value))
                                {
                                    if (kvp.Value == "id")
                                    {
                                        // Null always fails; a zero id fails only outside a
                                        // pre-migration check.
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValues) && (reader.IsDBNull(kvp.Key) || (reader.GetDecimalSafe(kvp.Key) == 0M && !IsPreMigrationHealthCheck)))
                                        {
                                            if (preMigrationEmpty)
                                                HealthCheckerFeedback.LogTableWarning("dmhewpr", reader, "Field 'dmhewpr.id' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Field 'dmhewpr.id' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            firstRecord = false;
                                        }
                                    }

                                    if (kvp.Value == "datecreated")
                                    {
                                        // VariantBlankDate is treated as an empty date here, in
                                        // addition to null.
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValues) && (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate))
                                        {
                                            if (preMigrationEmpty)
                                                HealthCheckerFeedback.LogTableWarning("dmhewpr", reader, "Field 'dmhewpr.datecreated' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Field 'dmhewpr.datecreated' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            firstRecord = false;
                                        }
                                    }

                                    if (kvp.Value == "datemodified")
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValues) && (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate))
                                        {
                                            if (preMigrationEmpty)
                                                HealthCheckerFeedback.LogTableWarning("dmhewpr", reader, "Field 'dmhewpr.datemodified' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Field 'dmhewpr.datemodified' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            firstRecord = false;
                                        }
                                    }

                                    if (kvp.Value == "state")
                                    {
                                        // A state of zero counts as empty, alongside null.
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValues) && (reader.IsDBNull(kvp.Key) || reader.GetInt16Safe(kvp.Key) == 0))
                                        {
                                            if (preMigrationEmpty)
                                                HealthCheckerFeedback.LogTableWarning("dmhewpr", reader, "Field 'dmhewpr.state' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Field 'dmhewpr.state' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            firstRecord = false;
                                        }
                                    }

                                    if (kvp.Value == "contid")
                                    {
                                        // Unlike id, a zero contid is flagged even in a
                                        // pre-migration check.
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValues) && (reader.IsDBNull(kvp.Key) || reader.GetDecimalSafe(kvp.Key) == 0M))
                                        {
                                            if (preMigrationEmpty)
                                                HealthCheckerFeedback.LogTableWarning("dmhewpr", reader, "Field 'dmhewpr.contid' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Field 'dmhewpr.contid' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            firstRecord = false;
                                        }
                                    }

                                    if (kvp.Value == "hw_code")
                                    {
                                        // Null or an empty string counts as an empty code.
                                        if (DoCheckRule(HealthCheckerRuleTypes.DefaultValues) && (reader.IsDBNull(kvp.Key) || reader.GetStringSafe(kvp.Key) == ""))
                                        {
                                            if (preMigrationEmpty)
                                                HealthCheckerFeedback.LogTableWarning("dmhewpr", reader, "Field 'dmhewpr.hw_code' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Field 'dmhewpr.hw_code' value is empty but should have a value", "contid", "Contact ID", firstRecord);
                                            firstRecord = false;
                                        }
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate and orphan checks open new
                        // readers on the table.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhewpr,Summary,Invalid values");
                }

                // Duplicate checks run even when the scan was skipped; each sub-check tests the
                // cancel flag itself, and the timing is logged either way.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhewpr,Summary,Duplicates");

                    // We will loop through the table here.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping returns one row per contid value held more than once; three
                        // rows sharing contid 5 give a single result row for 5.
                        OleDbDataReader reader = Database.GetDataReader("SELECT contid, count(*) FROM dmhewpr GROUP BY contid HAVING count(*) > 1", "dmhewpr");
                        if (reader != null)
                        {
                            int batchCount = 0;
                            while (reader.Read())
                            {
                                // The last argument is true for the first row and again after
                                // every 100,000 rows, when batchCount resets.
                                HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Duplicate values '" + reader.GetExpression("contid") + "' found in 'contid'. This should be unique.", "contid", "Contact ID", (batchCount == 0));
                                batchCount++;
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    // Duplicate id values are not checked in a pre-migration run, matching the
                    // zero id allowance in the scan.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled) && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmhewpr GROUP BY id HAVING count(*) > 1", "dmhewpr");
                        if (reader != null)
                        {
                            int batchCount = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (batchCount == 0));
                                batchCount++;
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhewpr,Summary,Duplicates");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // Check for orphans in dmcont
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled) && fieldNames.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmhewpr,dmcont,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Reads dmcont's fields, passing dmhewpr as the second argument; the join
                        // only runs if the parent has a contid column.
                        string[] parent_fieldNames = Database.GetAllFieldNames("dmcont","dmhewpr");
                        if (parent_fieldNames.Contains("contid"))
                        {
                            // The left join keeps child rows with no parent match, whose parent
                            // contid comes back null; rows with a zero contid are left out of this
                            // check.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmhewpr child LEFT OUTER JOIN dmcont parent on child.contid == parent.contid where IsNull(parent.contid) and (child.contid != 0) ", "dmhewpr");
                            if (reader != null)
                            {
                                int batchCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmhewpr", reader, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + reader["contid"].ToKeyDisplayText() + "'", "contid", "Contact ID", (batchCount == 0));
                                    batchCount++;
                                    if (batchCount == 100000)
                                    { batchCount = 0; }
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        // Closes the timing opened for the dmcont join, inside the same cancel and
                        // column test.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmhewpr,dmcont,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhewpr,Orphans");
                }
            }
            // Ends the phase opened at the start, reached whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
