/*
 * Checks the wbank table and logs errors and warnings through HealthCheckerFeedback.
 * ValidateTable_wbank first reads the table's field names. It then builds three column lists from
 * the columns that exist and the rules DoCheckRule enables. Every row is streamed through one data
 * reader and given read, old-date, empty-value and sort code pattern checks. A second pass runs
 * GROUP BY queries to find repeated wk_bksort and id values. Each phase is wrapped in paired start
 * and end calls on HealthCheckerFeedback, and the row loop stops early once the result is marked
 * as cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Foxpro Shared Database specific health check implementation
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Rules

        /// <summary>
        /// Validates the bank details table. Basic checks are performed, such as missing key column, columns with
        /// zeros or blanks, null values, very old dates, sort code pattern and duplicate values.
        /// <para>
        /// Progress is reported in batches of 100,000 values read.
        /// </para>
        /// </summary>
        private void ValidateTable_wbank()
        {
            // LogPhaseStart is paired with the LogPhaseEnd call at the end of the method, which
            // runs whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table wbank", "wbank", "Bank Details");
            if (Database.DoesTableExist("wbank"))
            {
                // The field names decide which checks apply, and through GetArrayIndex they also
                // give the reader ordinal of each column.
                string[] sFieldNames = Database.GetAllFieldNames("wbank", "");

                // Build a list of each detectable error type in the table so we can report them individually
                List<string> MissingKeyFields = new List<string>();
                // Despite the list name, it holds key columns that do exist in the table; they are
                // read as strings below so that values the provider cannot read get reported.
                if (DoCheckRule(HealthCheckerRuleTypes.MissingKeyField))
                {
                    // primary key column: id
                    if (sFieldNames.Contains("id")) MissingKeyFields.Add("id");
                }

                // this is the standard skip list for all tables
                List<KeyValuePair<Int32, String>> lstSkipValues = new List<KeyValuePair<int, string>>();
                // These date columns get the very-old-date check; each entry pairs a reader
                // ordinal with the column name used in messages.
                if (DoCheckRule(HealthCheckerRuleTypes.SkipValues))
                {
                    // The +1 accounts for the recno column that the SELECT places before the
                    // table's columns, so a column at index 0 in sFieldNames is read at ordinal 1.
                    if (sFieldNames.Contains("datecreated")) lstSkipValues.Add(new KeyValuePair<Int32, String>(sFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (sFieldNames.Contains("datemodified")) lstSkipValues.Add(new KeyValuePair<Int32, String>(sFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // this is the standard empty fields check for all tables
                List<KeyValuePair<Int32, String>> OtherListOfChecks = new List<KeyValuePair<Int32, String>>();
                // Each entry is dispatched by name in the row loop; a column absent from the table
                // is never added, so it is simply not checked.
                if (sFieldNames.Contains("id")) OtherListOfChecks.Add(new KeyValuePair<Int32, String>(sFieldNames.GetArrayIndex("id") + 1, "id"));
                if (sFieldNames.Contains("datecreated")) OtherListOfChecks.Add(new KeyValuePair<Int32, String>(sFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (sFieldNames.Contains("datemodified")) OtherListOfChecks.Add(new KeyValuePair<Int32, String>(sFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (sFieldNames.Contains("state")) OtherListOfChecks.Add(new KeyValuePair<Int32, String>(sFieldNames.GetArrayIndex("state") + 1, "state"));

                // specific bank details checks
                if (sFieldNames.Contains("wk_bksort")) OtherListOfChecks.Add(new KeyValuePair<Int32, String>(sFieldNames.GetArrayIndex("wk_bksort") + 1, "wk_bksort"));

                // The row scan is skipped entirely when all three lists are empty, for example
                // when none of these columns exist.
                if (MissingKeyFields.Count > 0 || lstSkipValues.Count > 0 || OtherListOfChecks.Count > 0)
                {
                    // set phase progress start point
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key must match the LogEndTime call after the scan so the two are
                    // reported as one measurement.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wbank,Summary,Invalid values");

                    // RecNo() adds the record number as the first column, which is why every
                    // ordinal taken from sFieldNames is shifted by one.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wbank", "wbank", "");
                    // A null reader skips the scan, but the end time below is still logged.
                    if (dr != null)
                    {
                        // count for displaying progress
                        Int32 RowCountTotal = 0;
                        // set this flag to false after the first error is logged for a table
                        Boolean bFirstError = true;

                        // count for batch progress report
                        int iBatchNumber = 0;
                        string columnValue = string.Empty;

                        // Cancellation is checked before each row is read, so a cancelled run
                        // stops after finishing the current row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Collects the columns that could not be read in this row, so the
                            // empty-value checks further down skip them.
                            List<string> columnWithErrors = new List<string>();
                            // first the columns that should not be missing
                            foreach (string Fieldname in MissingKeyFields)
                            {

                                // Converting to a string makes the provider produce the value, and
                                // that is the point where an unreadable decimal throws.
                                try
                                {
                                    //must convert the data to a string based on the datatype here to check it is valid to avoid Financial Columns EXCEPTION with System.INvalidOperation 
                                    columnValue = dr[Fieldname].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A decimal overflow message gets a plainer explanation, while
                                    // any other invalid-operation failure keeps the provider's own
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wbank", dr, "Cannot read value from 'wbank." + Fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wk_bksort", "Bank Sort Code", bFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("wbank", dr, "Cannot read value from 'wbank." + Fieldname + "'. Reason: " + ex.Message + ".", "wk_bksort", "Bank Sort Code", bFirstError);
                                    // Marking the column stops the empty-value check below from
                                    // reading the same bad value again in this row.
                                    columnWithErrors.Add(Fieldname);
                                    bFirstError = false;
                                }

                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // columnWithErrors, so the later checks still read it.
                                    HealthCheckerFeedback.LogTableError("wbank", dr, "Cannot read value from 'wbank." + Fieldname + "'. Reason: " + ex.Message + ".", "wk_bksort", "Bank Sort Code", bFirstError);
                                    bFirstError = false;
                                }

                                // count for displaying progress.
                                RowCountTotal++;
                                // The counter rises once per key field read. With one key field, a
                                // batch message appears every 100,000 rows and the counter then
                                // restarts at zero.
                                if (RowCountTotal == 100000)
                                {
                                    iBatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", iBatchNumber));
                                    RowCountTotal = 0;
                                }
                            }

                            // second check the dates for very old values
                            foreach (KeyValuePair<Int32, String> kvp in lstSkipValues)
                            {
                                // only dates with a year before 1899 are reported
                                if (!dr.IsDBNull(kvp.Key) && dr.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    // These date log calls always pass true as the first-error
                                    // flag and leave bFirstError unchanged.
                                    DateTime testDate = dr.GetDateTime(kvp.Key);
                                    // Years 1753 to 1898 give a warning and earlier years give an
                                    // error. For example, 1700 is an error, 1850 is a warning and
                                    // 1899 is not reported at all.
                                    if (testDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wbank", dr, "Invalid date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wbank", dr, "Suspect date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // empty values in rows with state 2 are reported as warnings instead of errors
                            Boolean isImplementationRow = (sFieldNames.Contains("state")) && (dr["state"].ToString().Equals("2"));

                            // last all other fields. NEVER empty rule
                            foreach (KeyValuePair<Int32, String> kvp in OtherListOfChecks)
                            {
                                // skip fields whose value has already been reported as unreadable
                                if (!columnWithErrors.Contains(kvp.Value))
                                {
                                    // Dispatches on the column name. Each branch applies its own
                                    // empty test, and the empty-value branches share the
                                    // warning-or-error choice made by isImplementationRow.
                                    if (kvp.Value == "id")
                                    {
                                        // A null id always counts as empty, but a zero id counts
                                        // as empty only when this is not a pre-migration check.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NeverEmpty) && (dr.IsDBNull(kvp.Key) || (dr.GetDecimalSafe(kvp.Key) == 0 && !IsPreMigrationHealthCheck)))
                                        {
                                            if (isImplementationRow)
                                                HealthCheckerFeedback.LogTableWarning("wbank", dr, "Field 'wbank.id' value is empty but should have a value", "wk_bksort", "Bank Sort Code", bFirstError);
                                            else
                                                HealthCheckerFeedback.LogTableError("wbank", dr, "Field 'wbank.id' value is empty but should have a value", "wk_bksort", "Bank Sort Code", bFirstError);
                                            bFirstError = false;
                                        }
                                    }
                                    else if (kvp.Value == "datecreated")
                                    {
                                        // A date equal to VariantBlankDate is treated as empty,
                                        // just like a null.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NeverEmpty) && (dr.IsDBNull(kvp.Key) || dr.GetDateTime(kvp.Key) == VariantBlankDate))
                                        {
                                            if (isImplementationRow)
                                                HealthCheckerFeedback.LogTableWarning("wbank", dr, "Field 'wbank.datecreated' value is empty but should have a value", "wk_bksort", "Bank Sort Code", bFirstError);
                                            else
                                                HealthCheckerFeedback.LogTableError("wbank", dr, "Field 'wbank.datecreated' value is empty but should have a value", "wk_bksort", "Bank Sort Code", bFirstError);
                                            bFirstError = false;
                                        }
                                    }
                                    else if (kvp.Value == "datemodified")
                                    {
                                        if (DoCheckRule(HealthCheckerRuleTypes.NeverEmpty) && (dr.IsDBNull(kvp.Key) || dr.GetDateTime(kvp.Key) == VariantBlankDate))
                                        {
                                            if (isImplementationRow)
                                                HealthCheckerFeedback.LogTableWarning("wbank", dr, "Field 'wbank.datemodified' value is empty but should have a value", "wk_bksort", "Bank Sort Code", bFirstError);
                                            else
                                                HealthCheckerFeedback.LogTableError("wbank", dr, "Field 'wbank.datemodified' value is empty but should have a value", "wk_bksort", "Bank Sort Code", bFirstError);
                                            bFirstError = false;
                                        }
                                    }
                                    else if (kvp.Value == "state")
                                    {
                                        // A null state converts to an empty string and a zero
                                        // state to "0", neither of which equals "2", so this
                                        // branch in effect always logs the error form.
                                        if (DoCheckRule(HealthCheckerRuleTypes.NeverEmpty) && (dr.IsDBNull(kvp.Key) || dr.GetInt16Safe(kvp.Key) == 0))
                                        {
                                            if (isImplementationRow)
                                                HealthCheckerFeedback.LogTableWarning("wbank", dr, "Field 'wbank.state' value is empty but should have a value", "wk_bksort", "Bank Sort Code", bFirstError);
                                            else
                                                HealthCheckerFeedback.LogTableError("wbank", dr, "Field 'wbank.state' value is empty but should have a value", "wk_bksort", "Bank Sort Code", bFirstError);
                                            bFirstError = false;
                                        }
                                    }
                                    else if (kvp.Value == "wk_bksort")
                                    {
                                        // Null sort codes are skipped here and empty strings on
                                        // the next lines, so only non-empty values are tested
                                        // against the pattern.
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValidValues) && !dr.IsDBNull(kvp.Key))
                                        {
                                            string theValue = dr.GetStringSafe(kvp.Key);
                                            // The pattern is not anchored, so any six consecutive
                                            // digits pass. For example, '123456' and 'ab1234567'
                                            // pass, while '12-34-56' gets a warning.
                                            Boolean bCheckCode = (!String.IsNullOrEmpty(theValue)) ? !Regex.IsMatch(theValue, @"[0-9]{6}") : false;
                                            if (bCheckCode)
                                            {
                                                HealthCheckerFeedback.LogTableWarning("wbank", dr, "Field 'wbank.wk_bksort' value '" + theValue + "' does not match the expected pattern for this field", "wk_bksort", "Bank Sort Code", bFirstError);
                                                bFirstError = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The reader is closed after the loop, including when the loop ends
                        // because of cancellation.
                        dr.Close();
                        dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wbank,Summary,Invalid values");
                }

                // now for any unique key field
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wbank,Summary,Duplicates");

                    // Duplicate sort codes are checked in pre-migration runs too; only the id
                    // query below is excluded from those runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && sFieldNames.Contains("wk_bksort"))
                    {
                        // set phase progress start point
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one repeated sort code with its count, not one row
                        // per duplicate record.
                        OleDbDataReader dr = Database.GetDataReader("SELECT wk_bksort, count(*) FROM wbank GROUP BY wk_bksort HAVING count(*) > 1", "wbank", "");
                        if (dr != null)
                        {
                            Int32 RowCountTotal = 0;
                            // Cancellation is not checked inside this loop, so once the query
                            // returns, every duplicate group is reported.
                            while (dr.Read())
                            {
                                // Only the first group, and any group that follows a wrap of the
                                // counter at 100,000, passes true as the first-error flag.
                                HealthCheckerFeedback.LogTableError("wbank", dr, "Duplicate values '" + dr.GetExpression("wk_bksort") + "' found in 'wk_bksort'. This should be unique.", "wk_bksort", "Bank Sort Code", RowCountTotal == 0);
                                RowCountTotal++;
                                if (RowCountTotal == 100000)
                                    RowCountTotal = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }

                    // Duplicate ids are not checked in pre-migration runs, which matches the empty
                    // check above that also accepts zero ids in those runs.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && sFieldNames.Contains("id"))
                    {
                        // set phase progress start point
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wbank GROUP BY id HAVING count(*) > 1", "wbank", "");
                        if (dr != null)
                        {
                            Int32 RowCountTotal = 0;
                            while (dr.Read())
                            {
                                // Each repeated id value is reported once as an error, whatever
                                // its count.
                                HealthCheckerFeedback.LogTableError("wbank", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RowCountTotal == 0);
                                RowCountTotal++;
                                if (RowCountTotal == 100000)
                                    RowCountTotal = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }

                    // Closes the duplicates timing even when cancellation skipped both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wbank,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion

    }
}
