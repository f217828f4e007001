/*
 * Checks the hbhols table, labelled Bank Holidays, for unreadable values, out-of-range or missing
 * dates, empty key fields and duplicate keys, and reports each finding through
 * HealthCheckerFeedback. It first reads the table's column names, then builds three column lists
 * from the columns that exist and the rules DoCheckRule enables. If any list has entries, every
 * row is streamed with SELECT * and checked, stopping early when the feedback result reports
 * cancellation. Grouped duplicate queries on id and ha_date follow under DuplicateCheck, and
 * LogPhaseEnd closes the phase whether or not the table exists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every hbhols check in sequence; findings are logged rather than returned, so the
        /// only output is what HealthCheckerFeedback records.
        /// </summary>
        private void ValidateTable_hbhols()
        {
            // Opens the phase that the LogPhaseEnd call at the end of the method closes; both run
            // even when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table hbhols", "hbhols", "Bank Holidays");

            // When the table is absent nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("hbhols") == true)
            {
                // Table found
                var colArray = Database.GetAllFieldNames("hbhols");

                // Blank date columns
                var blankDates = new List<string>();

                // Columns in blankDates are read by name with the indexer, so a value that cannot
                // be converted is caught and reported rather than stopping the scan.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateCheck))
                {
                    if (colArray.Contains("id")) blankDates.Add("id");
                }

                // Nulled date columns
                var nulledDates = new List<KeyValuePair<int, string>>();

                // Each entry pairs a column's position in colArray with its name. The position is
                // later used as the reader ordinal, so colArray must list columns in the same
                // order that SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.NulledDateCheck))
                {
                    if (colArray.Contains("datecreated")) nulledDates.Add(new KeyValuePair<int, string>(colArray.GetArrayIndex("datecreated"), "datecreated"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NulledDateCheck))
                {
                    if (colArray.Contains("datemodified")) nulledDates.Add(new KeyValuePair<int, string>(colArray.GetArrayIndex("datemodified"), "datemodified"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NulledDateCheck))
                {
                    if (colArray.Contains("ha_date")) nulledDates.Add(new KeyValuePair<int, string>(colArray.GetArrayIndex("ha_date"), "ha_date"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NulledDateCheck))
                {
                    if (colArray.Contains("sq_crdate")) nulledDates.Add(new KeyValuePair<int, string>(colArray.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }

                if (DoCheckRule(HealthCheckerRuleTypes.NulledDateCheck))
                {
                    if (colArray.Contains("sq_amdate")) nulledDates.Add(new KeyValuePair<int, string>(colArray.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }


                // The critical column(s) that we can't allow to be null
                var criticalColumns = new List<KeyValuePair<int, string>>();

                // These columns are added without any rule check, so the row scan runs whenever
                // any of them exists, even if every individual check below is switched off.
                if (colArray.Contains("id")) criticalColumns.Add(new KeyValuePair<int, string>(colArray.GetArrayIndex("id"), "id"));
                if (colArray.Contains("datecreated")) criticalColumns.Add(new KeyValuePair<int, string>(colArray.GetArrayIndex("datecreated"), "datecreated"));
                if (colArray.Contains("datemodified")) criticalColumns.Add(new KeyValuePair<int, string>(colArray.GetArrayIndex("datemodified"), "datemodified"));
                if (colArray.Contains("state")) criticalColumns.Add(new KeyValuePair<int, string>(colArray.GetArrayIndex("state"), "state"));


                // The full table read is skipped only when all three lists are empty.
                if (blankDates.Count > 0 || nulledDates.Count > 0 || criticalColumns.Count > 0)
                {
                    // Validate the invalid date column values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hbhols,Summary,Invalid values");

                    // A null reader skips the scan but still logs the end time.
                    var rdr = Database.GetDataReader("SELECT * FROM [hbhols]", "hbhols");

                    if (rdr != null)
                    {
                        int processed = 0;
                        // Passed as the last argument of each logging call in the loop: true until
                        // the first error or empty-value finding is logged, false afterwards. The
                        // date-range logs pass true directly and leave this flag unchanged.
                        bool firstErrorLogged = true;
                        // Counts column reads, not rows. With one blank-date column, a batch
                        // message appears every 100000 rows; with two, every 50000 rows.
                        int loops = 0;

                        var expValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancelled run stops
                        // between rows and then falls through to close the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rdr.Read())
                        {
                            // Collects the fields of the current row that could not be read, so
                            // the critical-column pass can skip them instead of failing on the
                            // same value again.
                            var invalidFields = new List<string>();

                            foreach (var blankDate in blankDates)
                            {
                                try
                                {
                                    expValue = rdr[blankDate].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // This message prefix identifies a stored decimal too large
                                    // for the field to hold, which gets a plainer explanation than
                                    // the raw exception text.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hbhols", rdr, "Cannot read value from 'hbhols." + blankDate + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstErrorLogged);
                                    else
                                        HealthCheckerFeedback.LogTableError("hbhols", rdr, "Cannot read value from 'hbhols." + blankDate + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstErrorLogged);

                                    // Only this branch marks the field as invalid. A failure
                                    // caught by the general handler below is logged, but the
                                    // critical checks still read that field.
                                    invalidFields.Add(blankDate);
                                    firstErrorLogged = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("hbhols", rdr, "Cannot read value from 'hbhols." + blankDate + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstErrorLogged);
                                    firstErrorLogged = false;
                                }

                                loops++;

                                // After the 100000th read the counter resets to 0 and the batch
                                // number increases, for example to 1 and then 2, so long scans
                                // keep showing progress.
                                if (loops == 100000)
                                {
                                    //Bit more detail to show we are actually doing something
                                    processed++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", processed));
                                    loops = 0;
                                }
                            }

                            // Null dates are skipped here, because empty values are the concern of
                            // the critical-column checks.
                            foreach (var nDate in nulledDates)
                            {
                                if (rdr.IsDBNull(nDate.Key) == false)
                                {
                                    // Only years before 1899 are examined. A year before 1753, the
                                    // lower limit of SQL Server's datetime type, is logged as an
                                    // error, while years from 1753 to 1898 produce a warning. For
                                    // example, 1700 gives an error and 1850 a warning.
                                    if (rdr.GetDateTime(nDate.Key).Year < 1899)
                                    {
                                        var dateVariant = rdr.GetDateTime(nDate.Key);

                                        if (dateVariant.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("hbhols", rdr, "Invalid date '" + dateVariant.ToString("dd/MM/yyyy") + "' in field '" + nDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("hbhols", rdr, "Suspect date '" + dateVariant.ToString("dd/MM/yyyy") + "' in field '" + nDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Generic checks
                            var isOldData = colArray.Contains("state") && rdr["state"].ToString() == "2" ? true : false;

                            // Rows whose state reads "2" report empty critical fields as warnings
                            // rather than errors. A missing state column makes isOldData false.
                            foreach (var critical in criticalColumns)
                            {
                                if (invalidFields.Contains(critical.Value) == false)
                                {
                                    switch (critical.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNullOrEmptyCheck))
                                            {
                                                // && binds tighter than ||, so a null id is reported
                                                // in every run, while an id of 0 is reported only
                                                // when this is not a pre-migration check.
                                                if (rdr.IsDBNull(critical.Key) || rdr.GetInt32Safe(critical.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isOldData)
                                                        HealthCheckerFeedback.LogTableWarning("hbhols", rdr, "Field 'hbhols.id' value is empty but should have a value", "id", "Unique ID", firstErrorLogged);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hbhols", rdr, "Field 'hbhols.id' value is empty but should have a value", "id", "Unique ID", firstErrorLogged);

                                                    firstErrorLogged = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNullOrEmptyCheck))
                                            {
                                                // A date is treated as empty when it is null or
                                                // equals VariantBlankDate.
                                                if (rdr.IsDBNull(critical.Key) || rdr.GetDateTime(critical.Key) == VariantBlankDate)
                                                {
                                                    if (isOldData)
                                                        HealthCheckerFeedback.LogTableWarning("hbhols", rdr, "Field 'hbhols.datecreated' value is empty but should have a value", "id", "Unique ID", firstErrorLogged);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hbhols", rdr, "Field 'hbhols.datecreated' value is empty but should have a value", "id", "Unique ID", firstErrorLogged);

                                                    firstErrorLogged = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNullOrEmptyCheck))
                                            {
                                                if (rdr.IsDBNull(critical.Key) || rdr.GetDateTime(critical.Key) == VariantBlankDate)
                                                {
                                                    if (isOldData)
                                                        HealthCheckerFeedback.LogTableWarning("hbhols", rdr, "Field 'hbhols.datemodified' value is empty but should have a value", "id", "Unique ID", firstErrorLogged);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hbhols", rdr, "Field 'hbhols.datemodified' value is empty but should have a value", "id", "Unique ID", firstErrorLogged);
                                                    
                                                    firstErrorLogged = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNullOrEmptyCheck))
                                            {
                                                // A state of 0 counts as empty, the same as a null.
                                                if (rdr.IsDBNull(critical.Key) || rdr.GetInt16Safe(critical.Key) == 0)
                                                {
                                                    if (isOldData)
                                                        HealthCheckerFeedback.LogTableWarning("hbhols", rdr, "Field 'hbhols.state' value is empty but should have a value", "id", "Unique ID", firstErrorLogged);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hbhols", rdr, "Field 'hbhols.state' value is empty but should have a value", "id", "Unique ID", firstErrorLogged);
                                                    
                                                    firstErrorLogged = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing and clearing the reader here ensures it is not open when the
                        // duplicate queries below open their own readers.
                        rdr.Close();
                        rdr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hbhols,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    // Validate duplicates
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hbhols,Summary,Duplicates");

                    // The id duplicate query is skipped for pre-migration checks, while the
                    // ha_date query below still runs in that case.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && IsPreMigrationHealthCheck == false && colArray.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that occurs more than once, together
                        // with its count, so each duplicated value is reported once however many
                        // copies it has.
                        SqlDataReader rdr = Database.GetDataReader("SELECT [id], count(*) FROM [hbhols] GROUP BY [id] HAVING count(*) > 1", "hbhols");

                        if (rdr != null)
                        {
                            int rowCount = 0;

                            while (rdr.Read())
                            {
                                // The last argument is true for the first row and again each time
                                // rowCount wraps to 0. For example, rows 1 and 100001 pass true
                                // and all other rows pass false.
                                HealthCheckerFeedback.LogTableError("hbhols", rdr, "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", rowCount == 0);
                                rowCount++;
                                if (rowCount == 100000) rowCount = 0;
                            }

                            rdr.Close();
                            rdr = null;
                        }
                    }

                    // Cancellation is tested only before each query starts; the read loops
                    // themselves run to the end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && colArray.Contains("ha_date"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Groups rows by ha_date, so two rows for the same bank holiday date are
                        // reported as one duplicate value.
                        SqlDataReader rdr = Database.GetDataReader("SELECT [ha_date], count(*) FROM [hbhols] GROUP BY [ha_date] HAVING count(*) > 1", "hbhols");

                        if (rdr != null)
                        {
                            int rowCount = 0;

                            while (rdr.Read())
                            {
                                HealthCheckerFeedback.LogTableError("hbhols", rdr, "Duplicate values '" + rdr.GetExpression("ha_date") + "' found in 'ha_date'. This should be unique.", "ha_date", "Bank Holiday Date", rowCount == 0);
                                rowCount++;
                                if (rowCount == 100000) rowCount = 0;
                            }

                            rdr.Close();
                            rdr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hbhols,Summary,Duplicates");

                }
            }
            // Closes the phase opened at the top of the method, whether or not any check ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
