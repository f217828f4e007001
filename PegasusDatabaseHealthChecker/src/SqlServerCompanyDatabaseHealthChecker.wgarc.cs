/*
 * Checks the rows of the wgarc table in a SQL Server company database and reports what it finds
 * through HealthCheckerFeedback, as one part of a partial class. When the table exists, its column
 * names are read once and used to build three lists of columns to check, gated by DoCheckRule, so
 * a missing column or a disabled rule drops its check instead of failing. A single full-table
 * reader then checks each row for unreadable string values, very old dates, empty required fields
 * and out-of-range wga_fnlpyp values. Grouped queries then look for duplicate keys and for rows
 * whose wga_group has no parent in wgrup, and each of these stages is skipped once cancellation is
 * flagged.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the wgarc checks in a fixed order: row values, then duplicates, then orphans. The
        /// row-value stage runs whenever any column list is non-empty, while the duplicate and
        /// orphan stages each depend on their own rule.
        /// </summary>
        void ValidateTable_wgarc()
        {
            // Opens the reporting phase; LogPhaseEnd at the end of the method closes it whether or
            // not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table wgarc", "wgarc", "Group Archive");

            // With no wgarc table every check is skipped, but the phase is still closed at the
            // end.
            if (Database.DoesTableExist("wgarc"))
            {
                // Column names are read once and tested with Contains throughout, so a column
                // absent from this database drops its checks instead of raising an error when the
                // reader is indexed by name.
                string[] allFields = Database.GetAllFieldNames("wgarc", "");
                List<string> allStringFields = new List<string>();
                // Despite its name, this list holds the ordinal and name of date columns. The
                // ordinal from allFields is later used directly on a SELECT * reader, which relies
                // on the reader returning columns in the same order as GetAllFieldNames.
                List<KeyValuePair<int, string>> allStringFieldIndexes = new List<KeyValuePair<int, string>>();
                // Built regardless of rule settings; each entry's case in the switch below checks
                // its own rule before reporting.
                List<KeyValuePair<int, string>> otherIndexes = new List<KeyValuePair<int, string>>();

                // Get all strings (ABSTAT)
                if (DoCheckRule(HealthCheckerRuleTypes.StringFields))
                {
                    // Get all strings (ABSTAT)
                    if (allFields.Contains(@"id"))
                        allStringFields.Add(@"id");
                    // wga_fnlpyp is read as text in the row loop to catch values the provider
                    // cannot convert; it is also added to otherIndexes below for its range checks.
                    if (allFields.Contains(@"wga_fnlpyp"))
                        allStringFields.Add(@"wga_fnlpyp");
                }

                // Get all dates (ABSTAT)
                if (DoCheckRule(HealthCheckerRuleTypes.Dates))
                {
                    // Get all dates (ABSTAT)
                    if (allFields.Contains(@"datecreated"))
                        allStringFieldIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"datecreated"), @"datecreated"));
                    if (allFields.Contains(@"datemodified"))
                        allStringFieldIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"datemodified"), @"datemodified"));
                    if (allFields.Contains(@"wga_fnlpyd"))
                        allStringFieldIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"wga_fnlpyd"), @"wga_fnlpyd"));
                    if (allFields.Contains(@"wga_fnlapd"))
                        allStringFieldIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"wga_fnlapd"), @"wga_fnlapd"));
                    if (allFields.Contains(@"sq_crdate"))
                        allStringFieldIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"sq_crdate"), @"sq_crdate"));
                }

                // Get all other indexes (ABSTAT)
                if (allFields.Contains(@"id"))
                    otherIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"id"), @"id"));
                if (allFields.Contains(@"datecreated"))
                    otherIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"datecreated"), @"datecreated"));
                if (allFields.Contains(@"datemodified"))
                    otherIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"datemodified"), @"datemodified"));
                if (allFields.Contains(@"state"))
                    otherIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"state"), @"state"));

                // Added so the minimum and maximum rules can run on it, unless reading it as a
                // string has already failed for the current row.
                if (allFields.Contains(@"wga_fnlpyp"))
                    otherIndexes.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex(@"wga_fnlpyp"), @"wga_fnlpyp"));

                // Combined string, date and captured indexes - iterate them (ABSTAT)
                if (allStringFields.Count > 0 || allStringFieldIndexes.Count > 0 || otherIndexes.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
                    // This timing label is closed after the reader block, whether or not a reader
                    // was returned.
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.wgarc,Summary,Invalid values");

                    // One pass over the whole table serves all three kinds of row check, so the
                    // reader stays open until the loop ends and is closed after it.
                    SqlDataReader readerWithEmptyDates = Database.GetDataReader(@"SELECT * FROM [wgarc]", @"wgarc", "");

                    // A null reader skips all row checks without logging any row message.
                    if (readerWithEmptyDates != null)
                    {
                        // batch counts string-field reads, not rows, so with both string columns
                        // present a progress message appears every 50,000 rows.
                        int batch = 0;
                        // Despite its name this is a flag: true until the first row message logged
                        // through it, then false for the rest of the pass, and passed as the last
                        // argument of those LogTableError and LogTableWarning calls.
                        bool numberOfErrors = true;

                        // Numbers the progress messages, so the second 100,000-read point logs
                        // "batch 2".
                        int batchNumber = 0;
                        string value = string.Empty;

                        // Read all rows in the table (ABSTAT)
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (readerWithEmptyDates.Read()))
                        {
                            // Reset for each row; columns whose string read failed with
                            // InvalidOperationException are recorded here so the switch below
                            // skips them for this row.
                            List<string> fieldsWithKnownErrors = new List<string>();

                            // Check all strings (ABSTAT)
                            foreach (string key in allStringFields)
                            {
                                try
                                {
                                    // The value itself is not used afterwards; the read shows
                                    // whether the provider can convert the stored data.
                                    value = readerWithEmptyDates[key].ToString();

                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // This provider message is replaced by a plainer explanation
                                    // that the stored number is too large for the field; any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, @"Cannot read value from 'wgarc." + key + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);

                                    else
                                        HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, @"Cannot read value from 'wgarc." + key + @"'. Reason: " + ex.Message + @".", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                    // Only this catch records the column, so only
                                    // InvalidOperationException failures suppress the later checks
                                    // on the same column.
                                    fieldsWithKnownErrors.Add(key);
                                    numberOfErrors = false;
                                }
                                catch (Exception ex)
                                {
                                    // A failure of any other type is logged but the column is not
                                    // recorded, so its later checks still run for this row.
                                    HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, @"Cannot read value from 'wgarc." + key + @"'. Reason: " + ex.Message + @".", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                    numberOfErrors = false;
                                }
                                batch++;

                                // When batch reaches 100,000 it resets to zero and a numbered
                                // progress message is logged.
                                if (batch == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format(@"Checking for invalid values batch {0}", batchNumber));
                                    batch = 0;
                                }
                            }

                            // Check all other indexed fields for valid dates (ABSTAT)
                            foreach (KeyValuePair<int, string> element in allStringFieldIndexes)
                            {
                                // Null dates are skipped before GetDateTime is called, and dates
                                // in 1899 or later pass without a message; earlier ones are split
                                // below into errors and warnings.
                                if ((!readerWithEmptyDates.IsDBNull(element.Key)) && (readerWithEmptyDates.GetDateTime(element.Key).Year < 1899))
                                {
                                    DateTime tempDate = readerWithEmptyDates.GetDateTime(element.Key);

                                    // For example a year of 1700 is reported as an error, 1850 as
                                    // a warning and 1950 not at all. Both date messages pass true
                                    // as their last argument and identify the row by id rather
                                    // than by the group key.
                                    if (tempDate.Year < 1753)  // SQL Server actual lowest limit
                                    {
                                        HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, @"Invalid date '" + tempDate.ToString(@"dd/MM/yyyy") + @"' in field '" + element.Value + @"'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning(@"wgarc", readerWithEmptyDates, @"Suspect date '" + tempDate.ToString(@"dd/MM/yyyy") + @"' in field '" + element.Value + @"'. Very old date encountered.", @"id", @"Unique ID", true);
                                    }
                                }
                            }

                            // ABSTAT
                            bool isEmptyAllowed = (allFields.Contains(@"state") && readerWithEmptyDates[@"state"].ToString() == @"2");

                            // Check all other indexed fields (ABSTAT)
                            foreach (KeyValuePair<int, string> element in otherIndexes)
                            {
                                // Rows whose state column reads as "2" have empty-field findings
                                // logged as warnings instead of errors via isEmptyAllowed; if the
                                // table has no state column, every empty field is an error.
                                if (!fieldsWithKnownErrors.Contains(element.Value))
                                {
                                    switch (element.Value)
                                    {
                                        case (@"id"):                       // CHECK FOR EMPTY VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyFields))
                                            {
                                                // An id counts as empty when null, or when zero
                                                // outside a pre-migration check; during a
                                                // pre-migration check a zero id is accepted.
                                                if ((readerWithEmptyDates.IsDBNull(element.Key)) || ((readerWithEmptyDates.GetInt32Safe(element.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (isEmptyAllowed) HealthCheckerFeedback.LogTableWarning(@"wgarc", readerWithEmptyDates, @"Field 'wgarc.id' value is empty but should have a value", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                    else HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, @"Field 'wgarc.id' value is empty but should have a value", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                    numberOfErrors = false;
                                                }
                                            }
                                            break;

                                        case (@"datecreated"):              // CHECK FOR EMPTY ABSDATE
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyFields))
                                            {
                                                // VariantBlankDate is treated the same as null, so a
                                                // stored blank date is reported as empty.
                                                if ((readerWithEmptyDates.IsDBNull(element.Key)) || (readerWithEmptyDates.GetDateTime(element.Key) == VariantBlankDate))
                                                {
                                                    if (isEmptyAllowed) HealthCheckerFeedback.LogTableWarning(@"wgarc", readerWithEmptyDates, @"Field 'wgarc.datecreated' value is empty but should have a value", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                    else HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, @"Field 'wgarc.datecreated' value is empty but should have a value", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                    numberOfErrors = false;
                                                }
                                            }
                                            break;

                                        case (@"datemodified"):             // CHECK FOR EMPTY ABSDATE
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyFields))
                                            {
                                                // Same rule as datecreated: null or VariantBlankDate
                                                // counts as empty.
                                                if ((readerWithEmptyDates.IsDBNull(element.Key)) || (readerWithEmptyDates.GetDateTime(element.Key) == VariantBlankDate))
                                                {
                                                    if (isEmptyAllowed) HealthCheckerFeedback.LogTableWarning(@"wgarc", readerWithEmptyDates, @"Field 'wgarc.datemodified' value is empty but should have a value", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                    else HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, @"Field 'wgarc.datemodified' value is empty but should have a value", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                    numberOfErrors = false;
                                                }
                                            }
                                            break;

                                        case (@"state"):                    // CHECK FOR EMPTY VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.NoEmptyFields))
                                            {
                                                // A null or zero state is empty, and isEmptyAllowed
                                                // is false for such a row because state is not "2",
                                                // so an empty state is always logged as an error.
                                                if ((readerWithEmptyDates.IsDBNull(element.Key)) || (readerWithEmptyDates.GetInt16Safe(element.Key) == 0))
                                                {
                                                    if (isEmptyAllowed) HealthCheckerFeedback.LogTableWarning(@"wgarc", readerWithEmptyDates, @"Field 'wgarc.state' value is empty but should have a value", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                    else HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, @"Field 'wgarc.state' value is empty but should have a value", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                    numberOfErrors = false;
                                                }
                                            }
                                            break;

                                        case (@"wga_fnlpyp"):                    // CHECK minimum value                        
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!readerWithEmptyDates.IsDBNull(element.Key))
                                                {
                                                    decimal fieldValue = readerWithEmptyDates.GetDecimalSafe(element.Key);
                                                    decimal minimumAllowedValue = (decimal)-9;

                                                    // Zero is exempt from both bounds. For example -12
                                                    // is reported as below -9 and 150 as above 99, while
                                                    // 0 and values from -9 to 99 pass.
                                                    if ((fieldValue != 0) && (readerWithEmptyDates.FieldValueIsLess(element.Key, minimumAllowedValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, string.Format(@"Field 'wgarc.wga_fnlpyp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                        numberOfErrors = false;
                                                    }
                                                }
                                            }
                                            // CHECK maximum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!readerWithEmptyDates.IsDBNull(element.Key))
                                                {
                                                    decimal fieldValue = readerWithEmptyDates.GetDecimalSafe(element.Key);
                                                    decimal maximumAllowedValue = (Decimal)99;
                                                    // The comparison is made by FieldValueIsGreater on
                                                    // the reader column; fieldValue is used only for the
                                                    // zero test and the message text.
                                                    if ((fieldValue != 0) && (readerWithEmptyDates.FieldValueIsGreater(element.Key, maximumAllowedValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"wgarc", readerWithEmptyDates, string.Format(@"Field 'wgarc.wga_fnlpyp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors);
                                                        numberOfErrors = false;
                                                    }
                                                }

                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate and orphan queries open their
                        // own readers.
                        readerWithEmptyDates.Close();
                        readerWithEmptyDates = null;
                    }
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.wgarc,Summary,Invalid values");
                }

                // Check for duplicates for custom keys (ABSTAT)
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // This timing label is closed at the end of the duplicate stage, even if
                    // cancellation skips both queries.
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.wgarc,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Get all rows where the key is duplicated (ABSTAT)
                        if ((allFields.Contains(@"wga_group")) && (allFields.Contains(@"wga_year")))
                        {
                            HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                            // The grouped query returns one row per wga_group and wga_year pair
                            // that occurs more than once, so a pair stored three times produces
                            // one error, not three.
                            SqlDataReader readerWithDuplicateValues = Database.GetDataReader(@"SELECT [wga_group],[wga_year], count(*) FROM [wgarc] GROUP BY [wga_group],[wga_year] HAVING count(*) > 1", @"wgarc", "");

                            if (readerWithDuplicateValues != null)
                            {
                                // Unlike the row loop, this counter wraps, so the last argument is
                                // true for the 1st, 100,001st, 200,001st duplicate and so on.
                                int numberOfErrors = 0;
                                while (readerWithDuplicateValues.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(@"wgarc", readerWithDuplicateValues, "Duplicate values '" + readerWithDuplicateValues.GetExpression(@"wga_group|wga_year") + @"' found in 'wga_group|wga_year'. This should be unique.", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors == 0);
                                    numberOfErrors++;
                                    if (numberOfErrors == 100000) numberOfErrors = 0;

                                }
                                readerWithDuplicateValues.Close();
                                readerWithDuplicateValues = null;
                            }
                        }
                    }

                    // unless pre-migration health check
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        // Get all rows where the unique ID is duplicated (ABSTAT)
                        if (allFields.Contains(@"id"))
                        {
                            // Runs only when the process is not cancelled and this is not a
                            // pre-migration check.
                            HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");

                            // One row is returned per repeated id value, with the same counting
                            // pattern as the key duplicates above.
                            SqlDataReader readerWithDuplicateIDs = Database.GetDataReader(@"SELECT [id], count(*) FROM [wgarc] GROUP BY [id] HAVING count(*) > 1", @"wgarc", "");

                            if (readerWithDuplicateIDs != null)
                            {
                                int numberOfErrors = 0;
                                while (readerWithDuplicateIDs.Read())
                                {

                                    HealthCheckerFeedback.LogTableError(@"wgarc", readerWithDuplicateIDs, "Duplicate values '" + readerWithDuplicateIDs.GetExpression(@"id") + @"' found in 'id'. This should be unique.", @"id", @"Unique ID", numberOfErrors == 0);
                                    numberOfErrors++;
                                    if (numberOfErrors == 100000) numberOfErrors = 0;
                                }
                                readerWithDuplicateIDs.Close();
                                readerWithDuplicateIDs = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.wgarc,Summary,Duplicates");
                }

                // Check for orphaned records (ABSTAT)
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // The orphan stage is skipped if cancellation is flagged or the table has no
                    // wga_group column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (allFields.Contains(@"wga_group"))
                        {
                            HealthCheckerFeedback.LogStartTime(@"DHC.Table.wgarc,wgrup,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage(@"Checking for orphaned records");

                            // The join is attempted only if wgrup has a wg_group column; otherwise
                            // only the timing and phase messages are logged.
                            string[] parentFields = Database.GetAllFieldNames(@"wgrup", @"wgarc");
                            if (parentFields.Contains(@"wg_group"))
                            {

                                // The left join keeps child rows with no matching parent, so each
                                // orphan row is reported once; a null wga_group also finds no
                                // parent and is reported. The trailing (1=1) does not change the
                                // result.
                                SqlDataReader missingParentReader = Database.GetDataReader(@"SELECT child.* FROM [wgarc] child LEFT OUTER JOIN [wgrup] parent on child.[wga_group] = parent.[wg_group] where parent.[wg_group] is null and (1=1) ", @"wgarc", "");
                                if (missingParentReader != null)
                                {
                                    int numberOfErrors = 0;
                                    while (missingParentReader.Read())
                                    {
                                        // ToKeyDisplayText formats the foreign key for the
                                        // message, and the wrap-at-100,000 counter controls the
                                        // last argument as in the duplicate checks.
                                        HealthCheckerFeedback.LogTableError(@"wgarc", missingParentReader, @"Referential integrity issue. No matching record can be found in 'wgrup' for foreign key '" + missingParentReader["wga_group"].ToKeyDisplayText() + @"'", @"wga_group|wga_year", @"Payroll group code|Tax year of archive", numberOfErrors == 0);
                                        numberOfErrors++;
                                        if (numberOfErrors == 100000) numberOfErrors = 0;
                                    }
                                    missingParentReader.Close();
                                    missingParentReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime(@"DHC.Table.wgarc,wgrup,Orphans");
                    }
                        HealthCheckerFeedback.LogEndTime(@"DHC.Table.wgarc,Orphans");
                    }
                }
            }

            // Reached whether or not the table existed, closing the phase opened at the start of
            // the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
