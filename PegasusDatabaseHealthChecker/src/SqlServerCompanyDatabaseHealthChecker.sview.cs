/*
 * Checks the sview table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback. After confirming the table exists, it reads the field names and builds
 * lists of the columns each enabled rule applies to. It then reads every row once to find
 * unreadable id values, very old dates and empty required fields. Finally it runs grouped queries
 * for duplicate id and sv_code values. The whole check sits between LogPhaseStart and LogPhaseEnd,
 * and the row loop stops early once HealthCheckerFeedback.Result.ProcessCancelled is set.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region "Table sview"

        /// <summary>
        /// Runs every sview check in order: the single pass over all rows first, then the duplicate
        /// queries, each timed under its own LogStartTime/LogEndTime key.
        /// </summary>
        void ValidateTable_sview()
        {
            // Opened before the existence test so that the LogPhaseEnd at the bottom always has a
            // matching start, even when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table sview", "sview", "Sales View");
            if (Database.DoesTableExist("sview"))
            {
                // Each column used below is looked up by name here, and its position from
                // GetArrayIndex is used as the ordinal for the reader's IsDBNull, GetDateTime and
                // Get*Safe calls.
                string[] fields = Database.GetAllFieldNames("sview");
                List<KeyValuePair<int, string>> intCols = new List<KeyValuePair<int, string>>();
                List<string> byteCols = new List<string>();
                List<KeyValuePair<int, string>> dateCols = new List<KeyValuePair<int, string>>();
                // Only id is read as a string to catch read failures, and only when the
                // invalid-values rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotContainInvalidValues) && fields.Contains("id"))
                    byteCols.Add("id");
                // The date columns are added only under the extreme-date rule, and only when they
                // exist in the table.
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotHaveExtremeDate) && fields.Contains("datecreated"))
                    dateCols.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotHaveExtremeDate) && fields.Contains("datemodified"))
                    dateCols.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                // Unlike the lists above, this one is built whatever rules are enabled, because
                // the empty-values rule is tested inside the per-row switch instead.
                List<KeyValuePair<int, string>> emptyCols = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id"))
                    emptyCols.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated"))
                    emptyCols.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified"))
                    emptyCols.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state"))
                    emptyCols.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("sv_code"))
                    emptyCols.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sv_code"), "sv_code"));
                if (fields.Contains("sv_name"))
                    emptyCols.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sv_name"), "sv_name"));
                // The full table scan is skipped only when none of the three lists has a column in
                // it.
                if (byteCols.Count > 0 || dateCols.Count > 0 || emptyCols.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sview,Summary,Invalid values");

                    // Reads the whole table with a single reader; when the reader comes back null,
                    // the scan is skipped but the end time is still logged.
                    SqlDataReader rs = Database.GetDataReader("SELECT * FROM [sview]", "sview");
                    if (rs != null)
                    {
                        int iRows = 0;
                        // Stays true only until the first problem in the scan is logged with it,
                        // then false for every later report that passes this flag.
                        bool logAsWarning = true;
                        int batchCount = 0;
                        string str = string.Empty;

                        // The cancellation flag is checked before each Read, so a cancel stops the
                        // scan at the next row boundary.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rs.Read())
                        {
                            // Lists the columns that failed to read on this row, so the
                            // empty-value checks further down skip them instead of reading them
                            // again.
                            List<string> errs = new List<string>();
                            foreach (var col in byteCols)
                            {
                                try
                                {
                                    // Converting the value to a string forces the provider to
                                    // produce it, which is where a value it cannot convert raises
                                    // an exception.
                                    str = rs[col].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Gives a specific message when the provider cannot turn a
                                    // stored value into a .NET decimal; any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sview", rs, "Cannot read value from 'sview." + col + 
                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", logAsWarning);
                                    else
                                        HealthCheckerFeedback.LogTableError("sview", rs, "Cannot read value from 'sview." + col + "'. Reason: " + ex.Message + ".", "id", "Id", logAsWarning);
                                    // Only this catch path adds the column to errs; the general
                                    // catch below logs the failure but leaves the column eligible
                                    // for the empty checks.
                                    errs.Add(col);
                                    logAsWarning = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("sview", rs, "Cannot read value from 'sview." + col + "'. Reason: " + ex.Message + ".", "id", "Id", logAsWarning);
                                    logAsWarning = false;
                                }
                                // Counts once per column in byteCols, and since id is the only
                                // such column, it counts rows. For example, after 250,000 rows
                                // batches 1 and 2 have been announced and iRows stands at 50,000.
                                iRows++;
                                if (iRows == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    iRows = 0;
                                }
                            }
                            foreach (var col in dateCols)
                            {
                                // Only non-null dates before 1899 go on to the inner test. A date
                                // in 1899 or later passes without a message.
                                if (!rs.IsDBNull(col.Key) && rs.GetDateTime(col.Key).Year < 1899)
                                {
                                    DateTime dt = rs.GetDateTime(col.Key);
                                    // Dates before 1753 fall below the minimum of the SQL Server
                                    // datetime type and are logged as errors. Dates from 1753 to
                                    // 1898 are only warnings; for example, 1700 gives an error and
                                    // 1800 gives a warning. Both calls pass true rather than
                                    // logAsWarning.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sview", rs, "Invalid date '" + dt.ToString("dd/MM/yyyy") + 
                                            "' in field '" + col.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sview", rs, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + col.Value + 
                                            "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // A row counts as recurring when its state column reads as "2". It is
                            // always false when the table has no state column. For recurring rows,
                            // the empty-value problems below are logged as warnings instead of
                            // errors.
                            bool isRecurring = fields.Contains("state") ? rs["state"].ToString() == "2" : false;
                            foreach (var col in emptyCols)
                            {
                                // Skips a column whose value already failed to read on this row,
                                // which avoids a second exception from the typed getter.
                                if (!errs.Contains(col.Value))
                                {
                                    switch (col.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotHaveEmptyValues))
                                            {
                                                // A null id always counts as empty. A zero id counts
                                                // as empty only outside a pre-migration check.
                                                if (rs.IsDBNull(col.Key) || (rs.GetInt32Safe(col.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isRecurring)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rs, "Field 'sview.id' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rs, "Field 'sview.id' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    logAsWarning = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotHaveEmptyValues))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as a null one.
                                                if (rs.IsDBNull(col.Key) || rs.GetDateTime(col.Key) == VariantBlankDate)
                                                {
                                                    if (isRecurring)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rs, "Field 'sview.datecreated' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rs, "Field 'sview.datecreated' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    logAsWarning = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotHaveEmptyValues))
                                            {
                                                if (rs.IsDBNull(col.Key) || rs.GetDateTime(col.Key) == VariantBlankDate)
                                                {
                                                    if (isRecurring)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rs, "Field 'sview.datemodified' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rs, "Field 'sview.datemodified' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    logAsWarning = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotHaveEmptyValues))
                                            {
                                                // A state of zero is treated as empty, the same as a
                                                // null.
                                                if (rs.IsDBNull(col.Key) || rs.GetInt16Safe(col.Key) == 0)
                                                {
                                                    if (isRecurring)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rs, "Field 'sview.state' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rs, "Field 'sview.state' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    logAsWarning = false;
                                                }
                                            }
                                            break;
                                        case "sv_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotHaveEmptyValues))
                                            {
                                                // Both a null and a zero-length string count as
                                                // empty.
                                                if (rs.IsDBNull(col.Key) || rs.GetStringSafe(col.Key) == "")
                                                {
                                                    if (isRecurring)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rs, "Field 'sview.sv_code' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rs, "Field 'sview.sv_code' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    logAsWarning = false;
                                                }
                                            }
                                            break;
                                        case "sv_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotHaveEmptyValues))
                                            {
                                                if (rs.IsDBNull(col.Key) || rs.GetStringSafe(col.Key) == "")
                                                {
                                                    if (isRecurring)
                                                        HealthCheckerFeedback.LogTableWarning("sview", rs, "Field 'sview.sv_name' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sview", rs, "Field 'sview.sv_name' value is empty but should have a value", "id", "Id", logAsWarning);
                                                    logAsWarning = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed here, before the duplicate checks below open
                        // readers of their own.
                        rs.Close();
                        rs = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sview,Summary,Invalid values");
                }
                // The duplicate checks run whether or not the invalid-values scan ran.
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotContainDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sview,Summary,Duplicates");
                    // The id duplicate check is skipped in a pre-migration check and when the
                    // table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that occurs more than once, so each
                        // duplicated value is reported once whatever its count.
                        SqlDataReader rs = Database.GetDataReader("SELECT [id], count(*) FROM [sview] GROUP BY [id] HAVING count(*) > 1", "sview");
                        if (rs != null)
                        {
                            int iRows = 0;
                            while (rs.Read())
                            {
                                // The last argument is true for the first duplicate and again
                                // after each 100,000 rows, because iRows goes back to zero.
                                HealthCheckerFeedback.LogTableError("sview", rs, "Duplicate values '" + rs.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iRows == 0);
                                iRows++;
                                // Resetting at 100,000 makes the next row's iRows == 0 test true
                                // again; for example, rows 1 and 100,001 both pass true.
                                if (iRows == 100000) iRows = 0;
                            }
                            rs.Close();
                            rs = null;
                        }
                    }
                    // Unlike the id check, the sv_code check also runs in a pre-migration check.
                    // It still stops if the process was cancelled during the id check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("sv_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Groups on the view code, so each sv_code shared by two or more rows
                        // produces one reported row.
                        SqlDataReader rs = Database.GetDataReader("SELECT [sv_code], count(*) FROM [sview] GROUP BY [sv_code] HAVING count(*) > 1", "sview");
                        if (rs != null)
                        {
                            int iRows = 0;
                            while (rs.Read())
                            {
                                // Reports the duplicated code against sv_code with the label "View
                                // Code", using the same first-and-every-100,000th flag as the id
                                // check.
                                HealthCheckerFeedback.LogTableError("sview", rs, "Duplicate values '" + rs.GetExpression("sv_code") + "' found in 'sv_code'. This should be unique.", "sv_code", "View Code", iRows == 0);
                                iRows++;
                                if (iRows == 100000) iRows = 0;
                            }
                            rs.Close();
                            rs = null;
                        }
                    }
                    // Ends the Duplicates timing that was started above, whether or not either
                    // query was run.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sview,Summary,Duplicates");
                }
            }
            // Always runs, including when sview is absent, so every phase started at the top is
            // closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
