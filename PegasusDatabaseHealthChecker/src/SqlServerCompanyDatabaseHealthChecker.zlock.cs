/*
 * Validates the posting lock table zlock in a SQL Server company database and reports problems
 * through HealthCheckerFeedback. If the table exists, it builds column lists from the rules
 * enabled by DoCheckRule and the columns actually present. It then streams every row once to catch
 * unreadable id values, dates before 1899 and blank id, date or state fields. Blank findings on
 * rows whose state reads "2" are logged as warnings rather than errors. A second, optional query
 * reports id values that occur more than once. A phase start and end bracket the whole run, and
 * each pass sits between a matching start-time and end-time entry.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region SqlServerCompanyDatabaseHealthChecker

    /// <summary>
    /// Class to handle company database rules
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        // No need for constructors, the base constructor from CoreHealthChecker does us fine

        #region Validate Tables

        #region zlock

        /// <summary>
        /// Validate table zlock
        /// </summary>
        private void ValidateTable_zlock()
        {
            // Opens the reporting phase for this table; the LogPhaseEnd at the end of the method
            // closes it whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table zlock", "zlock", "Posting Lock Table");

            // Check that the table exists first
            if (Database.DoesTableExist("zlock"))
            {
                // Get all column names for this table
                string[] AllColumnNames = Database.GetAllFieldNames("zlock", "");

                // id goes into this list only when the ZeroOrNegativeValues rule is on and the
                // column exists. The loop that uses the list reads the value and reports read
                // exceptions, but does not compare the value with zero.
                List<string> ColumnsToCheckIsZeroOrNegative = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ZeroOrNegativeValues) &&
                   AllColumnNames.Contains("id"))
                {
                    ColumnsToCheckIsZeroOrNegative.Add("id");
                }

                // Each key is the column's position in AllColumnNames and is later passed to
                // ordinal accessors such as IsDBNull and GetDateTime, so it relies on SELECT *
                // returning columns in the same order as GetAllFieldNames.
                List<KeyValuePair<int, string>> ColumnsToCheckForOldDates = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates) &&
                    AllColumnNames.Contains("datecreated"))
                {
                    ColumnsToCheckForOldDates.Add(new KeyValuePair<int, string>(AllColumnNames.GetArrayIndex("datecreated"), "datecreated"));
                }
                // The OldDates rule is checked separately for each column, so either or both date
                // columns can be listed.
                if (DoCheckRule(HealthCheckerRuleTypes.OldDates) &&
                    AllColumnNames.Contains("datemodified"))
                {
                    ColumnsToCheckForOldDates.Add(new KeyValuePair<int, string>(AllColumnNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // This list is built without checking the BlankValues rule; the rule is tested per
                // column inside the switch instead. Because any present column lands here, the row
                // pass below runs even when every rule is off, reading rows but logging no blank
                // findings.
                List<KeyValuePair<int, string>> ColumnsToCheckForBlankValues = new List<KeyValuePair<int, string>>();
                if (AllColumnNames.Contains("id"))
                {
                    ColumnsToCheckForBlankValues.Add(new KeyValuePair<int, string>(AllColumnNames.GetArrayIndex("id"), "id"));
                }
                if (AllColumnNames.Contains("datecreated"))
                {
                    ColumnsToCheckForBlankValues.Add(new KeyValuePair<int, string>(AllColumnNames.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (AllColumnNames.Contains("datemodified"))
                {
                    ColumnsToCheckForBlankValues.Add(new KeyValuePair<int, string>(AllColumnNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (AllColumnNames.Contains("state"))
                {
                    ColumnsToCheckForBlankValues.Add(new KeyValuePair<int, string>(AllColumnNames.GetArrayIndex("state"), "state"));
                }

                // Check if we are doing any of the tests then go ahead
                if (ColumnsToCheckIsZeroOrNegative.Count > 0 ||
                    ColumnsToCheckForOldDates.Count > 0 ||
                    ColumnsToCheckForBlankValues.Count > 0)
                {
                    // The key passed to LogStartTime must match the one given to LogEndTime after
                    // the pass so the timing pairs up.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zlock,Summary,Invalid values");

                    // SELECT * is required so that the ordinals stored in the lists above line up
                    // with the reader's columns.
                    SqlDataReader ServicesDataReader = Database.GetDataReader("SELECT * FROM [zlock]", "zlock", "");

                    // A null reader skips the row pass, but the end time after this block is still
                    // logged.
                    if (ServicesDataReader != null)
                    {
                        // Counts completed batches of 100000 reads, used only to number the
                        // progress messages.
                        int FailureCount = 0;
                        // Passed to each error or warning logged in this pass and cleared after
                        // the first one, so only the first logged issue is sent with true. The
                        // old-date messages always pass true instead.
                        bool MissingFirstRecord = true;
                        int Counter = 0;
                        // Holds the last value read in the zero-or-negative loop; nothing else
                        // inspects it.
                        string StringValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect only
                        // after the current row's checks finish.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && ServicesDataReader.Read())
                        {
                            // Collects columns whose read threw an InvalidOperationException on
                            // this row, so the blank-value checks skip a field that has already
                            // been reported.
                            List<string> ColumnNamesFound = new List<string>();

                            // Tests for various errors
                            foreach (string CurrentColumnName in ColumnsToCheckIsZeroOrNegative)
                            {
                                try
                                {
                                    // Reading by column name and converting to text is enough to
                                    // make the provider throw on a value it cannot represent.
                                    StringValue = ServicesDataReader[CurrentColumnName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's message prefix for a decimal it cannot
                                    // convert picks out this case, which gets a dedicated
                                    // explanation instead of the raw message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Special error message for this particular exception
                                        HealthCheckerFeedback.LogTableError("zlock", ServicesDataReader,
                                            "Cannot read value from 'zlock." + CurrentColumnName + "'. " +
                                            "The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", MissingFirstRecord);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("zlock", ServicesDataReader,
                                            "Cannot read value from 'zlock." + CurrentColumnName + "'. Reason: " + ex.Message + ".",
                                            "id", "Id", MissingFirstRecord);
                                    }

                                    // Marks the column so the blank check further down does not
                                    // read it again and log a second error.
                                    ColumnNamesFound.Add(CurrentColumnName);
                                    MissingFirstRecord = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // ColumnNamesFound, so the blank check will still read it.
                                    HealthCheckerFeedback.LogTableError("zlock", ServicesDataReader,
                                        "Cannot read value from 'zlock." + CurrentColumnName + "'. Reason: " + ex.Message + ".",
                                        "id", "Id", MissingFirstRecord);
                                    MissingFirstRecord = false;
                                }

                                // Counter counts column reads, not rows. With only id listed, a
                                // progress message appears every 100000 rows; with an empty list,
                                // none ever appears.
                                Counter++;
                                if (Counter == 100000)
                                {
                                    FailureCount += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", FailureCount));
                                    Counter = 0;
                                }
                            }

                            #region Old dates

                            // Very old dates will break reading the record using the .NET interfaces
                            foreach (KeyValuePair<int, string> ColumnToCheckForOldDates in ColumnsToCheckForOldDates)
                            {
                                // The null test must come first because GetDateTime throws on
                                // DBNull. Only years before 1899 are examined further.
                                if (!ServicesDataReader.IsDBNull(ColumnToCheckForOldDates.Key) &&
                                     ServicesDataReader.GetDateTime(ColumnToCheckForOldDates.Key).Year < 1899)
                                {
                                    // Reads the value a second time so it can be formatted into
                                    // the message.
                                    System.DateTime OldDate = ServicesDataReader.GetDateTime(ColumnToCheckForOldDates.Key);

                                    // The[DATETIME | SMALLDATETIME] data type values range from 01/01/1753 to 12/31/9999.In SQL Server, dates are stored as numbers internally.
                                    if (OldDate.Year < 1753)
                                    {
                                        // A year before 1753 is an error, for example 1700; a year
                                        // from 1753 to 1898, for example 1850, is only a warning.
                                        HealthCheckerFeedback.LogTableError("zlock", ServicesDataReader,
                                            "Invalid date '" + OldDate.ToString("dd/MM/yyyy") + "' in field '" + ColumnToCheckForOldDates.Value +
                                            "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("zlock", ServicesDataReader,
                                            "Suspect date '" + OldDate.ToString("dd/MM/yyyy") + "' in field '" + ColumnToCheckForOldDates.Value +
                                            "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            #endregion

                            #region Missing values

                            // A state whose text is "2" marks the row so its blank findings become
                            // warnings. A null state converts to empty text, so it leaves SubOpen
                            // false.
                            bool SubOpen = false;
                            if (AllColumnNames.Contains("state") && ServicesDataReader["state"].ToString() == "2")
                                SubOpen = true;

                            foreach (KeyValuePair<int, string> ColumnToCheckForBlankValues in ColumnsToCheckForBlankValues)
                            {
                                // Check that this field hasn't already been fail reading
                                if (!ColumnNamesFound.Contains(ColumnToCheckForBlankValues.Value))
                                {

                                    switch (ColumnToCheckForBlankValues.Value)
                                    {
                                        // A null id is always flagged. A zero id is flagged only
                                        // outside a pre-migration check, where zero ids are
                                        // expected, so pre-migration only nulls are reported.
                                        case "id":
                                            // ignore if we aren't actually wanting to check for blank values
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // if it is blank, then flag it
                                                if (ServicesDataReader.IsDBNull(ColumnToCheckForBlankValues.Key) ||
                                                    (ServicesDataReader.GetInt32Safe(ColumnToCheckForBlankValues.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (SubOpen)
                                                        HealthCheckerFeedback.LogTableWarning("zlock", ServicesDataReader,
                                                            "Field 'zlock.id' value is empty but should have a value", "id", "Id", MissingFirstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zlock", ServicesDataReader,
                                                            "Field 'zlock.id' value is empty but should have a value", "id", "Id", MissingFirstRecord);
                                                    MissingFirstRecord = false;
                                                }
                                            }
                                            break;
                                        // A null datecreated, or one equal to VariantBlankDate,
                                        // counts as blank.
                                        case "datecreated":
                                            // ignore if we aren't actually wanting to check for blank values
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // if it is blank, then flag it
                                                if (ServicesDataReader.IsDBNull(ColumnToCheckForBlankValues.Key) ||
                                                   ServicesDataReader.GetDateTime(ColumnToCheckForBlankValues.Key) == VariantBlankDate)
                                                {
                                                    if (SubOpen)
                                                        HealthCheckerFeedback.LogTableWarning("zlock", ServicesDataReader,
                                                            "Field 'zlock.datecreated' value is empty but should have a value", "id", "Id", MissingFirstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zlock", ServicesDataReader,
                                                            "Field 'zlock.datecreated' value is empty but should have a value", "id", "Id", MissingFirstRecord);
                                                    MissingFirstRecord = false;
                                                }
                                            }
                                            break;
                                        // Same test as datecreated: a null or a VariantBlankDate
                                        // value is treated as empty.
                                        case "datemodified":
                                            // ignore if we aren't actually wanting to check for blank values
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // if it is blank, then flag it
                                                if (ServicesDataReader.IsDBNull(ColumnToCheckForBlankValues.Key) ||
                                                   ServicesDataReader.GetDateTime(ColumnToCheckForBlankValues.Key) == VariantBlankDate)
                                                {
                                                    if (SubOpen)
                                                        HealthCheckerFeedback.LogTableWarning("zlock", ServicesDataReader,
                                                            "Field 'zlock.datemodified' value is empty but should have a value", "id", "Id", MissingFirstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zlock", ServicesDataReader,
                                                            "Field 'zlock.datemodified' value is empty but should have a value", "id", "Id", MissingFirstRecord);
                                                    MissingFirstRecord = false;
                                                }
                                            }
                                            break;
                                        // A null state or a state of zero counts as blank.
                                        case "state":
                                            // ignore if we aren't actually wanting to check for blank values
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValues))
                                            {
                                                // if it is blank, then flag it
                                                if (ServicesDataReader.IsDBNull(ColumnToCheckForBlankValues.Key) ||
                                                    ServicesDataReader.GetInt16Safe(ColumnToCheckForBlankValues.Key) == 0)
                                                {
                                                    if (SubOpen)
                                                        HealthCheckerFeedback.LogTableWarning("zlock", ServicesDataReader,
                                                            "Field 'zlock.state' value is empty but should have a value", "id", "Id", MissingFirstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("zlock", ServicesDataReader,
                                                            "Field 'zlock.state' value is empty but should have a value", "id", "Id", MissingFirstRecord);
                                                    MissingFirstRecord = false;
                                                }
                                            }
                                            break;
                                        // The list holds only the four names handled above, so
                                        // this branch does nothing.
                                        default:
                                            break;

                                    } // Switch

                                } // if column found

                            } // For each column to check for blanks                            

                            #endregion

                        } // End of while record read

                        // Closing the reader here releases it before the duplicate query opens
                        // another one.
                        ServicesDataReader.Close();
                        ServicesDataReader = null;

                    } // if reader not null

                    HealthCheckerFeedback.LogEndTime("DHC.Table.zlock,Summary,Invalid values");

                } // End of ValuesList.Count > 0 

                // Duplicate field testing
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The start time is logged even when the guard below skips the check, so the
                    // end time always has a matching start.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zlock,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&    // User might have asked to stop the process, in which case we want to exit the loop instead of going around it again
                        !IsPreMigrationHealthCheck &&                        // All values will be zero pre-migration
                         AllColumnNames.Contains("id"))                       // Linked application field exists
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id that occurs more than once. For example, id 5 in
                        // three rows gives a single row with a count of 3, so one error is logged.
                        SqlDataReader ServicesDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [zlock] GROUP BY [id] HAVING count(*) > 1", "zlock", "");

                        if (ServicesDataReader != null)
                        {
                            int Counter = 0;

                            while (ServicesDataReader.Read())
                            {
                                // Counter == 0 makes the first-record flag true for the first
                                // duplicate and again after every 100000 rows, when Counter
                                // resets. This loop does not test for cancellation.
                                HealthCheckerFeedback.LogTableError("zlock", ServicesDataReader,
                                    "Duplicate values '" + ServicesDataReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "Id", Counter == 0);

                                Counter++;
                                if (Counter == 100000)
                                    Counter = 0;
                            }

                            ServicesDataReader.Close();
                            ServicesDataReader = null;
                        }
                    }
                    // Closes the timing entry opened before the guard, regardless of whether the
                    // duplicate query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zlock,Summary,Duplicates");

                } // If Custom check duplicates

            } // If DatabaseConnection.DoesTableExist("zlock")

            // Ends the phase opened at the start of the method; it runs even when the table is
            // missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion

        #endregion

    }

    #endregion

}
