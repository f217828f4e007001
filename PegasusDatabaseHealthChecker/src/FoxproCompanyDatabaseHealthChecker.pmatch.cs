/*
 * Checks the pmatch table in up to three passes: a row-by-row scan for unreadable, blank,
 * out-of-range and very old values, a grouped query for duplicate ids, and join queries for rows
 * with no matching parent in phead or doline. Each pass runs only when its rule is enabled through
 * DoCheckRule and the columns it needs appear in the table's field list, so a table missing a
 * column simply skips those checks. Every finding goes to HealthCheckerFeedback, and the whole run
 * sits between LogPhaseStart and LogPhaseEnd, with each pass timed by matching LogStartTime and
 * LogEndTime keys. Cancellation through HealthCheckerFeedback.Result.ProcessCancelled is checked
 * before each scanned row and before each later pass starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

using DatabaseHealthCheckerInterfaces = Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Properties


        #endregion

        #region Private Members

        /// <summary>
        /// Validates one table and reports problems instead of throwing. It is void and has no
        /// parameters: it reads the table through Database and relies on the inherited DoCheckRule,
        /// IsPreMigrationHealthCheck and VariantBlankDate to decide which findings to raise.
        /// </summary>
        private void ValidateTable_pmatch()
        {
            // Opens the feedback phase that LogPhaseEnd at the end of the method closes, even when
            // the table is absent and nothing else runs.
            HealthCheckerFeedback.LogPhaseStart("Table pmatch", "pmatch", "PIR Match Table");

            // When the table does not exist, no checks run at all and the method goes straight to
            // LogPhaseEnd.
            if (Database.DoesTableExist("pmatch"))
            {
                // This list of column names drives every later step: each check first tests
                // membership here, so a column that is absent is never queried or read.
                string[] fieldNames = Database.GetAllFieldNames("pmatch", "");

                // Columns listed here are read as strings once per row only to catch provider read
                // failures, such as a stored number too large for its field. The rule test is
                // repeated for each column but gives the same answer every time.
                List<string> nonNullable = new List<string>();
                if (this.DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableInvalidValueTest) &&
                    fieldNames.Contains("id"))
                    nonNullable.Add("id");
                if (this.DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableInvalidValueTest) &&
                    fieldNames.Contains("pm_plline"))
                    nonNullable.Add("pm_plline");
                if (this.DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableInvalidValueTest) &&
                    fieldNames.Contains("pm_dcline"))
                    nonNullable.Add("pm_dcline");
                if (this.DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableInvalidValueTest) &&
                    fieldNames.Contains("pm_qty"))
                    nonNullable.Add("pm_qty");

                // Each entry pairs a reader ordinal with a column name. The +1 skips the recno
                // column that the scan query places ahead of the table's own columns. For example,
                // if GetArrayIndex returns 2 for datecreated, the reader ordinal is 3. sq_crdate
                // is only date-checked here and has no blank check later.
                List<KeyValuePair<int, string>> dateColumns = new List<KeyValuePair<int, string>>();

                if (this.DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DateInvalidValueTest) &&
                    fieldNames.Contains("datecreated"))
                    dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (this.DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DateInvalidValueTest) &&
                    fieldNames.Contains("datemodified"))
                    dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (this.DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DateInvalidValueTest) &&
                    fieldNames.Contains("sq_crdate"))
                    dateColumns.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                // Unlike the two lists above, this list ignores rule settings. Each switch case
                // below tests its own rule, so a column listed here can end up with no checks at
                // all.
                List<KeyValuePair<int, string>> columnsToCheck = new List<KeyValuePair<int, string>>();

                if (fieldNames.Contains("id"))
                    columnsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    columnsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    columnsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    columnsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("pm_plline"))
                    columnsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pm_plline") + 1, "pm_plline"));
                if (fieldNames.Contains("pm_dcline"))
                    columnsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pm_dcline") + 1, "pm_dcline"));
                if (fieldNames.Contains("pm_qty"))
                    columnsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pm_qty") + 1, "pm_qty"));

                // Skips the scan when no list has entries. That happens only if none of the listed
                // columns exist, because columnsToCheck fills whenever any of them is present.
                if (nonNullable.Count > 0 || dateColumns.Count > 0 || columnsToCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pmatch,Summary,Invalid values");

                    // Get the data
                    OleDbDataReader oleDbDataReader = Database.GetDataReader(@"SELECT RecNo() as recno, * FROM pmatch", "pmatch", "");

                    // A null reader means the query gave no data. The scan is skipped, but
                    // LogEndTime below still closes the timer.
                    if (oleDbDataReader != null)
                    {
                        // counter counts field reads from the nonNullable loop, not rows. With all
                        // four columns present, a batch message appears every 25,000 rows (4 ×
                        // 25,000 = 100,000 reads). referenceCounter numbers those messages.
                        int counter = 0;
                        // Passed to the log calls as a first-finding flag for this table. It is
                        // cleared after the first error or warning that passes it, so only the
                        // earliest such finding gets true.
                        bool isFirstRowInTable = true;
                        int referenceCounter = 0;
                        string stringValue = string.Empty;

                        // Cancellation is tested before each row is read, so a cancelled run stops
                        // at a row boundary and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled &&
                               oleDbDataReader.Read())
                        {
                            // Built fresh for each row. It names the columns whose read threw
                            // InvalidOperationException, and the switch below skips those columns
                            // so the same bad value is not read again in this row.
                            List<string> dataReaderReadErrors = new List<string>();
                            foreach (string fieldName in nonNullable)
                            {
                                // The string is not used. The read exists only to trigger the
                                // provider's conversion and surface a failure.
                                try
                                { stringValue = oleDbDataReader[fieldName].ToString(); }
                                catch (InvalidOperationException icoEx)
                                {
                                    // The decimal-overflow message from the provider gets a plain
                                    // explanation. Any other InvalidOperationException is reported
                                    // with its own message.
                                    if (icoEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Cannot read value from 'pmatch." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstRowInTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Cannot read value from 'pmatch." + fieldName + "'. Reason: " + icoEx.Message + ".", "id", "Id", isFirstRowInTable);
                                    dataReaderReadErrors.Add(fieldName);
                                    isFirstRowInTable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // dataReaderReadErrors, so the switch below still checks it
                                    // for this row.
                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Cannot read value from 'pmatch." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstRowInTable);
                                    isFirstRowInTable = false;
                                }

                                // Counted per field read, including reads that failed, so the
                                // batch cadence depends on how many nonNullable columns exist.
                                counter++;
                                if (counter == 100000)
                                {
                                    referenceCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", referenceCounter));
                                    counter = 0;
                                }
                            }

                            // Only non-null dates before year 1899 are examined. For example,
                            // 15/03/1700 is logged as an error, 15/03/1850 as a warning, and
                            // anything from 1899 onward is not reported. These calls always pass
                            // true as the first-finding flag and never clear isFirstRowInTable.
                            foreach (KeyValuePair<int, string> item in dateColumns)
                            {
                                if (!oleDbDataReader.IsDBNull(item.Key) &&
                                    oleDbDataReader.GetDateTime(item.Key).Year < 1899)
                                {
                                    DateTime dateTest = oleDbDataReader.GetDateTime(item.Key);
                                    if (dateTest.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Invalid date '" + dateTest.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pmatch", oleDbDataReader, "Suspect date '" + dateTest.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as finalised when its state column reads as the text
                            // "2". For finalised rows, the empty-field findings below become
                            // warnings instead of errors. Tables without a state column treat
                            // every row as not finalised.
                            bool isFinalised = fieldNames.Contains("state") && oleDbDataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> item in columnsToCheck)
                            {
                                // Columns that failed the read test above are skipped entirely for
                                // this row, including their range checks.
                                if (!dataReaderReadErrors.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // A null id is always blank. A zero id is blank only
                                            // when the run is not a pre-migration check. For
                                            // example, id 0 is reported in a normal run but not in
                                            // a pre-migration run.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableBlankTest) &&
                                                (oleDbDataReader.IsDBNull(item.Key) || (oleDbDataReader.GetDecimalSafe(item.Key) == 0 &&
                                                !IsPreMigrationHealthCheck)))
                                            {
                                                if (isFinalised)
                                                    HealthCheckerFeedback.LogTableWarning("pmatch", oleDbDataReader, "Field 'pmatch.id' value is empty but should have a value", "id", "Id", isFirstRowInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Field 'pmatch.id' value is empty but should have a value", "id", "Id", isFirstRowInTable);
                                                isFirstRowInTable = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date is blank when it is null or equals the
                                            // inherited VariantBlankDate. Both date columns use
                                            // the same rule.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableBlankTest) &&
                                                (oleDbDataReader.IsDBNull(item.Key) || oleDbDataReader.GetDateTime(item.Key) == VariantBlankDate))
                                            {
                                                if (isFinalised)
                                                    HealthCheckerFeedback.LogTableWarning("pmatch", oleDbDataReader, "Field 'pmatch.datecreated' value is empty but should have a value", "id", "Id", isFirstRowInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Field 'pmatch.datecreated' value is empty but should have a value", "id", "Id", isFirstRowInTable);
                                                isFirstRowInTable = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableBlankTest) &&
                                                (oleDbDataReader.IsDBNull(item.Key) || oleDbDataReader.GetDateTime(item.Key) == VariantBlankDate))
                                            {
                                                if (isFinalised)
                                                    HealthCheckerFeedback.LogTableWarning("pmatch", oleDbDataReader, "Field 'pmatch.datemodified' value is empty but should have a value", "id", "Id", isFirstRowInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Field 'pmatch.datemodified' value is empty but should have a value", "id", "Id", isFirstRowInTable);
                                                isFirstRowInTable = false;
                                            }
                                            break;
                                        case "state":
                                            // A state of null or zero is treated as empty. A
                                            // finalised row cannot reach this branch, because its
                                            // state reads as "2".
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableBlankTest) &&
                                                (oleDbDataReader.IsDBNull(item.Key) || oleDbDataReader.GetInt16Safe(item.Key) == 0))
                                            {
                                                if (isFinalised)
                                                    HealthCheckerFeedback.LogTableWarning("pmatch", oleDbDataReader, "Field 'pmatch.state' value is empty but should have a value", "id", "Id", isFirstRowInTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Field 'pmatch.state' value is empty but should have a value", "id", "Id", isFirstRowInTable);
                                                isFirstRowInTable = false;
                                            }
                                            break;
                                        case "pm_plline":
                                            // Zero is always accepted. The limit test is done by
                                            // FieldValueIsLess on the reader itself, and
                                            // fieldValue is read only for the message. For
                                            // example, -1000000 is below the -999999 minimum and
                                            // is reported.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableUpperOutOfRangeTest) &&
                                                !oleDbDataReader.IsDBNull(item.Key))
                                            {
                                                decimal fieldValue = oleDbDataReader.GetDecimalSafe(item.Key);
                                                decimal minValue = -999999m;
                                                if (fieldValue != 0 &&
                                                    oleDbDataReader.FieldValueIsLess<decimal>(item.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, string.Format("Field 'pmatch.pm_plline' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Id", isFirstRowInTable);
                                                    isFirstRowInTable = false;
                                                }
                                            }
                                            // The upper check repeats the null test and reads the
                                            // value again on its own. For example, 10000000 is
                                            // above the 9999999 maximum and is reported.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullablePositiveOverflowTest) &&
                                                !oleDbDataReader.IsDBNull(item.Key))
                                            {
                                                decimal fieldValue = oleDbDataReader.GetDecimalSafe(item.Key);
                                                decimal maxValue = 9999999m;
                                                if (fieldValue != 0 &&
                                                    oleDbDataReader.FieldValueIsGreater<decimal>(item.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, string.Format("Field 'pmatch.pm_plline' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Id", isFirstRowInTable);
                                                    isFirstRowInTable = false;
                                                }
                                            }
                                            break;
                                        // Uses the same bounds and the same zero exemption as
                                        // pm_plline.
                                        case "pm_dcline":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableUpperOutOfRangeTest) &&
                                                !oleDbDataReader.IsDBNull(item.Key))
                                            {
                                                decimal fieldValue = oleDbDataReader.GetDecimalSafe(item.Key);
                                                decimal minValue = -999999m;
                                                if (fieldValue != 0 &&
                                                    oleDbDataReader.FieldValueIsLess<decimal>(item.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, string.Format("Field 'pmatch.pm_dcline' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Id", isFirstRowInTable);
                                                    isFirstRowInTable = false;
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullablePositiveOverflowTest) &&
                                                !oleDbDataReader.IsDBNull(item.Key))
                                            {
                                                decimal fieldValue = oleDbDataReader.GetDecimalSafe(item.Key);
                                                decimal maxValue = 9999999m;
                                                if (fieldValue != 0 &&
                                                    oleDbDataReader.FieldValueIsGreater<decimal>(item.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, string.Format("Field 'pmatch.pm_dcline' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Id", isFirstRowInTable);
                                                    isFirstRowInTable = false;
                                                }
                                            }
                                            break;
                                        // pm_qty has wider limits than the two line columns:
                                        // -99999999 below and 999999999 above, again skipping
                                        // zero.
                                        case "pm_qty":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullableUpperOutOfRangeTest) &&
                                                !oleDbDataReader.IsDBNull(item.Key))
                                            {
                                                decimal fieldValue = oleDbDataReader.GetDecimalSafe(item.Key);
                                                decimal minValue = -99999999m;
                                                if (fieldValue != 0 &&
                                                    oleDbDataReader.FieldValueIsLess<decimal>(item.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, string.Format("Field 'pmatch.pm_qty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Id", isFirstRowInTable);
                                                    isFirstRowInTable = false;
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NonNullablePositiveOverflowTest) &&
                                                !oleDbDataReader.IsDBNull(item.Key))
                                            {
                                                decimal fieldValue = oleDbDataReader.GetDecimalSafe(item.Key);
                                                decimal maxValue = 999999999m;
                                                if (fieldValue != 0 &&
                                                    oleDbDataReader.FieldValueIsGreater<decimal>(item.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, string.Format("Field 'pmatch.pm_qty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Id", isFirstRowInTable);
                                                    isFirstRowInTable = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closes the scan reader before any later pass opens its own reader on the
                        // same table.
                        oleDbDataReader.Close();
                        oleDbDataReader = null;
                    }

                    // Ends the invalid-values timer whether or not the reader was obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,Summary,Invalid values");
                }

                // The timer runs whenever the rule is enabled. The query itself is skipped for
                // pre-migration runs, tables with no id column, or a run that is already
                // cancelled.
                if (this.DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DuplicatesTest))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pmatch,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !IsPreMigrationHealthCheck &&
                        fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once, so each
                        // duplicated id is reported once, however many copies exist.
                        OleDbDataReader oleDbDataReader = Database.GetDataReader("SELECT id, count(*) FROM pmatch GROUP BY id HAVING count(*) > 1", "pmatch", "");
                        if (oleDbDataReader != null)
                        {
                            int counter = 0;
                            // This loop does not check cancellation, so a started duplicate report
                            // always runs to the end of its results.
                            while (oleDbDataReader.Read())
                            {
                                // The first-finding flag is true for the first result and again
                                // after every 100,000 results, because the counter resets to zero
                                // at that point.
                                HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Duplicate values '" + oleDbDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                counter++;
                                if (counter == 100000)
                                    counter = 0;
                            }
                            oleDbDataReader.Close();
                            oleDbDataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,Summary,Duplicates");
                }

                // Orphan checks need the rule plus the child's key columns. Each parent table's
                // columns are checked separately, so a missing parent column silently skips that
                // check.
                if (this.DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OrphanedTest))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        fieldNames.Contains("pm_plref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pmatch,phead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Looks up the parent table's columns, passing pmatch as the second
                        // argument, before building a join that depends on them.
                        string[] fieldNamesInPheadTable = Database.GetAllFieldNames("phead", "pmatch");
                        if (fieldNamesInPheadTable.Contains("ph_trref"))
                        {
                            // The left join keeps every child row. Rows whose parent ph_trref is
                            // null after the join have no matching phead record, and rows with a
                            // blank pm_plref are excluded, so empty references are not reported.
                            OleDbDataReader oleDbDataReader = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM pmatch child LEFT OUTER JOIN phead parent on child.pm_plref == parent.ph_trref where IsNull(parent.ph_trref) and (child.pm_plref != """") ", "pmatch", "");
                            if (oleDbDataReader != null)
                            {
                                int counter = 0;
                                while (oleDbDataReader.Read())
                                {
                                    // Reports the reference value itself, shown through
                                    // ToKeyDisplayText, so the missing parent key can be traced.
                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Referential integrity issue. No matching record can be found in 'phead' for foreign key '" + oleDbDataReader["pm_plref"].ToKeyDisplayText() + "'", "id", "Id", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }
                                oleDbDataReader.Close();
                                oleDbDataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,phead,Orphans");
                    }

                    // The doline check matches on the pair pm_dcref and pm_dcline, so both child
                    // columns must exist, as well as both parent columns checked below.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        fieldNames.Contains("pm_dcref") &&
                        fieldNames.Contains("pm_dcline"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pmatch,doline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] fieldNamesInDolineTable = Database.GetAllFieldNames("doline", "pmatch");
                        if (fieldNamesInDolineTable.Contains("do_dcref") &&
                            fieldNamesInDolineTable.Contains("do_dcline"))
                        {
                            // A row is orphaned when no doline row matches both parts of the key.
                            // It is excluded only when the reference is blank and the line is
                            // zero, so a row with just one part set is still checked.
                            OleDbDataReader oleDbDataReader = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM pmatch child LEFT OUTER JOIN doline parent on child.pm_dcref == parent.do_dcref and child.pm_dcline == parent.do_dcline where IsNull(parent.do_dcref) and (child.pm_dcref != """" or child.pm_dcline != 0) ", "pmatch", "");
                            if (oleDbDataReader != null)
                            {
                                int counter = 0;
                                while (oleDbDataReader.Read())
                                {
                                    // Shows the two key parts joined by a vertical bar, in the
                                    // same order as the join condition.
                                    HealthCheckerFeedback.LogTableError("pmatch", oleDbDataReader, "Referential integrity issue. No matching record can be found in 'doline' for foreign key '" + oleDbDataReader["pm_dcref"].ToKeyDisplayText() + "|" + oleDbDataReader["pm_dcline"].ToKeyDisplayText() + "'", "id", "Id", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }
                                oleDbDataReader.Close();
                                oleDbDataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,doline,Orphans");
                    }

                    // Closes the overall orphans timing key. It is logged whenever the orphan rule
                    // is enabled, even if both sub-checks were skipped or cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pmatch,Orphans");
                }
            }

            // Closes the phase opened at the start of the method, on every path through it.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion


    }
}
