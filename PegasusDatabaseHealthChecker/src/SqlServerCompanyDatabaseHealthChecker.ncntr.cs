/*
 * Checks the ncntr table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback as errors or warnings. ValidateTable_ncntr reads the table's column names
 * and builds lists of columns to check, with each kind of check switched on or off by DoCheckRule.
 * It then streams every row through one data reader, checking for unreadable values, very old
 * dates and empty required values. A second pass runs GROUP BY queries to report duplicate nc_cntr
 * and id values. Cancellation is checked before each row read and before each duplicate query
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data.SqlClient;
using System.Data.SqlTypes;


#pragma warning disable 162    // Disable "unreachable code detected" warning
#pragma warning disable 618    // Disable "obsolete member" warning


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table : ncntr


        /// <summary>
        /// Runs as a single phase. A column missing from the table is skipped rather than failing,
        /// so the same method works against tables that lack some of these columns.
        /// </summary>
        private void ValidateTable_ncntr()
        {
            // This is paired with LogPhaseEnd at the end of the method, which runs even when the
            // table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table ncntr", "ncntr", "Cost Centres");

            // If the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("ncntr"))
            {
                // These names are used both to test whether a column exists and, through
                // GetArrayIndex, to get the ordinal that is passed straight to the reader below.
                // So the order of these names must match the column order of SELECT * on the same
                // table.
                string[] fieldNames = Database.GetAllFieldNames("ncntr", "");

                // Get the list of fields that should not be null
                var NotNullFields = new List<string>();
                // Only id is forced through a read with ToString. The point is to catch values the
                // provider cannot convert, not to check for nulls here.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckNotNullFields) && fieldNames.Contains("id")) NotNullFields.Add("id");

                // Get the list of date fields
                var DateFields = new List<KeyValuePair<int, string>>();
                // Key holds the column ordinal used with IsDBNull and GetDateTime in the row loop,
                // and Value holds the name used in messages.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldNames.Contains("datecreated")) DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldNames.Contains("datemodified")) DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Get the list of fields which we are interested in
                var Fields = new List<KeyValuePair<int, string>>();
                // This list is built whatever the rules are. The CheckEmptyValues rule is tested
                // again inside the switch, so with that rule off the loop still walks these
                // columns but logs nothing.
                if (fieldNames.Contains("id")) Fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) Fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) Fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) Fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("nc_cntr")) Fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nc_cntr"), "nc_cntr"));
                if (fieldNames.Contains("nc_desc")) Fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nc_desc"), "nc_desc"));

                // Fields is non-empty whenever any of the six columns exists, so the full scan
                // runs for nearly any ncntr table.
                if (NotNullFields.Count > 0 || DateFields.Count > 0 || Fields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.ncntr,Summary,Invalid values");

                    // Reads the whole table in one forward-only pass. A null reader skips the
                    // scan, but the matching LogEndTime is still written.
                    SqlDataReader oTable = Database.GetDataReader("SELECT * FROM [ncntr]", "ncntr", "");
                    if (oTable != null)
                    {
                        // loop counts checks in the NotNullFields loop, not rows. With only id in
                        // that list it equals the row count, so 250,000 rows log "batch 1" and
                        // "batch 2" and leave loop at 50,000.
                        int loop = 0;
                        // Stays true until the first problem is logged in this scan and is false
                        // afterwards. It is passed as the last argument of each empty-value and
                        // read-error log call, while the date checks always pass true.
                        bool error_once = true;
                        int progressChunkCount = 0;
                        // Holds the converted value only to force the read. The value itself is
                        // never used.
                        string temp = string.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops part
                        // way through the table and still closes the reader below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oTable.Read())
                        {
                            // Collects columns in this row that threw InvalidOperationException,
                            // so the empty-value switch does not report them a second time. A
                            // column that fails with any other exception is logged but not added
                            // here, so it is still checked below.
                            List<string> invalidFields = new List<string>();

                            // Check for invalid numbers
                            foreach (string fieldname in NotNullFields)
                            {
                                try
                                {
                                    temp = oTable[fieldname].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Matches the provider's wording by its prefix so that a
                                    // decimal overflow gets a clearer message. Every other
                                    // InvalidOperationException repeats the exception text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("ncntr", oTable, "Cannot read value from 'ncntr." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nc_cntr", "Cost Centre", error_once);
                                    else HealthCheckerFeedback.LogTableError("ncntr", oTable, "Cannot read value from 'ncntr." + fieldname + "'. Reason: " + ex.Message + ".", "nc_cntr", "Cost Centre", error_once);
                                    invalidFields.Add(fieldname);
                                    error_once = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("ncntr", oTable, "Cannot read value from 'ncntr." + fieldname + "'. Reason: " + ex.Message + ".", "nc_cntr", "Cost Centre", error_once);
                                    error_once = false;
                                }

                                // Progress is counted here, inside the per-column loop, so the
                                // batch message frequency depends on how many NotNullFields are
                                // checked.
                                loop++;
                                if (loop == 100000)
                                {
                                    progressChunkCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressChunkCount));
                                    loop = 0;
                                }
                            }

                            // Check for invalid dates
                            foreach (KeyValuePair<int, string> field in DateFields)
                            {
                                // Dates in 1899 or later pass. For example, 1800-05-01 gives a
                                // warning for a suspect date, and 1700-01-01 gives an error
                                // because it is before 1753, the lower bound of SQL Server's
                                // datetime type.
                                if (oTable.IsDBNull(field.Key) == false && oTable.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime temp_date = oTable.GetDateTime(field.Key);
                                    if (temp_date.Year < 1753) HealthCheckerFeedback.LogTableError("ncntr", oTable, "Invalid date '" + temp_date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("ncntr", oTable, "Suspect date '" + temp_date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When the state column exists and reads as "2", every empty-value
                            // finding for this row is logged as a warning instead of an error.
                            bool isv7 = fieldNames.Contains("state") && oTable["state"].ToString() == "2";

                            // Check for NULL or empty values in fields where we expect a value (i.e. not optional)
                            foreach (KeyValuePair<int, string> field in Fields)
                            {
                                // Skips columns whose read already failed in this row.
                                if (invalidFields.Contains(field.Value) == false)
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            {
                                                // A NULL id is always reported. A zero id counts as
                                                // empty only when this is not a pre-migration check.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues) && (oTable.IsDBNull(field.Key) || (oTable.GetInt32Safe(field.Key) == 0 && IsPreMigrationHealthCheck == false)))
                                                {
                                                    if (isv7) HealthCheckerFeedback.LogTableWarning("ncntr", oTable, "Field 'ncntr.id' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    else HealthCheckerFeedback.LogTableError("ncntr", oTable, "Field 'ncntr.id' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    error_once = false;
                                                }
                                                break;
                                            }

                                        case "datecreated":
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as NULL.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues) && (oTable.IsDBNull(field.Key) || oTable.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isv7) HealthCheckerFeedback.LogTableWarning("ncntr", oTable, "Field 'ncntr.datecreated' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    else HealthCheckerFeedback.LogTableError("ncntr", oTable, "Field 'ncntr.datecreated' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    error_once = false;
                                                }
                                                break;
                                            }

                                        case "datemodified":
                                            {
                                                // Uses the same blank-date rule as datecreated.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues) && (oTable.IsDBNull(field.Key) || oTable.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isv7) HealthCheckerFeedback.LogTableWarning("ncntr", oTable, "Field 'ncntr.datemodified' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    else HealthCheckerFeedback.LogTableError("ncntr", oTable, "Field 'ncntr.datemodified' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    error_once = false;
                                                }
                                                break;
                                            }

                                        case "state":
                                            {
                                                // A state of zero counts as empty, and so does NULL.
                                                // This check is separate from the isv7 test above,
                                                // which only changes the severity.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues) && (oTable.IsDBNull(field.Key) || oTable.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (isv7) HealthCheckerFeedback.LogTableWarning("ncntr", oTable, "Field 'ncntr.state' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    else HealthCheckerFeedback.LogTableError("ncntr", oTable, "Field 'ncntr.state' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    error_once = false;
                                                }
                                                break;
                                            }

                                        case "nc_cntr":
                                            {
                                                // A NULL or zero-length code counts as empty.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues) && (oTable.IsDBNull(field.Key) || oTable.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (isv7) HealthCheckerFeedback.LogTableWarning("ncntr", oTable, "Field 'ncntr.nc_cntr' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    else HealthCheckerFeedback.LogTableError("ncntr", oTable, "Field 'ncntr.nc_cntr' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    error_once = false;
                                                }
                                                break;
                                            }

                                        case "nc_desc":
                                            {
                                                // Uses the same empty test as nc_cntr, applied to
                                                // the description.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyValues) && (oTable.IsDBNull(field.Key) || oTable.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (isv7) HealthCheckerFeedback.LogTableWarning("ncntr", oTable, "Field 'ncntr.nc_desc' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    else HealthCheckerFeedback.LogTableError("ncntr", oTable, "Field 'ncntr.nc_desc' value is empty but should have a value", "nc_cntr", "Cost Centre", error_once);
                                                    error_once = false;
                                                }
                                                break;
                                            }
                                    }
                                }
                            }
                        }

                        // The reader is closed before either duplicate query opens a new one on
                        // the same database.
                        oTable.Close();
                        oTable = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ncntr,Summary,Invalid values");
                }


                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // The duplicate checks are timed separately from the invalid-value scan.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ncntr,Summary,Duplicates");

                    // Check "Cost Centre Code" field for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("nc_cntr"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per repeated code. For example, code "ADM" stored in
                        // three rows produces a single result row and one logged error.
                        SqlDataReader oTable = Database.GetDataReader("SELECT [nc_cntr], count(*) FROM [ncntr] GROUP BY [nc_cntr] HAVING count(*) > 1", "ncntr", "");
                        if (oTable != null)
                        {
                            int loop = 0;
                            while (oTable.Read())
                            {
                                // (loop == 0) is true for the first result row, and again after
                                // each 100,000 rows because loop resets to zero. So rows 1 and
                                // 100,001 both get true.
                                HealthCheckerFeedback.LogTableError("ncntr", oTable, "Duplicate values '" + oTable.GetExpression("nc_cntr") + "' found in 'nc_cntr'. This should be unique.", "nc_cntr", "Cost Centre", (loop == 0));

                                loop++;
                                if (loop == 100000) loop = 0;
                            }

                            oTable.Close();
                            oTable = null;
                        }
                    }

                    // The "id" field must be unique
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        SqlDataReader oTable = Database.GetDataReader("SELECT [id], count(*) FROM [ncntr] GROUP BY [id] HAVING count(*) > 1", "ncntr", "");
                        if (oTable != null)
                        {
                            int loop = 0;
                            while (oTable.Read())
                            {
                                // Uses the same first-row flag pattern as the nc_cntr duplicate
                                // loop, keyed on id.
                                HealthCheckerFeedback.LogTableError("ncntr", oTable, "Duplicate values '" + oTable.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (loop == 0));

                                loop++;
                                if (loop == 100000) loop = 0;
                            }

                            oTable.Close();
                            oTable = null;
                        }
                    }

                    // Runs only when the CheckDuplicates rule is on, matching the LogStartTime
                    // above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ncntr,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start, whether or not the table existed and whether
            // or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }


        #endregion

    }
}
