/*
 * Checks the dmactiv table of a SQL Server company database and reports each problem it finds
 * through HealthCheckerFeedback, as one method of the partial
 * SqlServerCompanyDatabaseHealthChecker class. ValidateTable_dmactiv first reads the table's real
 * column names and builds three column lists from them. It then makes one pass over the rows with
 * SELECT * to test value readability, very old dates, required values, numeric ranges and code
 * lists. After that pass it runs GROUP BY queries for repeated activid and id values, and LEFT
 * OUTER JOIN queries for activtype, result and sprojid values that have no parent row. Each kind
 * of check runs only when DoCheckRule allows its rule type, and the row pass stops early once
 * HealthCheckerFeedback.Result.ProcessCancelled is set.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using HealthCheckerExtensionMethods = Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods.HealthCheckerExtensionMethods;
    using HealthCheckerFeedback = Pegasus.Opera3SE.DatabaseHealthChecker.Feedback.HealthCheckerFeedback;

    /// <summary>
    /// SQL Server database health checking.
    /// </summary>
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Methods - Table dmactiv

        /// <summary>
        /// Validates table dmactiv.
        /// </summary>
        private void ValidateTable_dmactiv()
        {
            // Opens the phase that the LogPhaseEnd call at the bottom of the method closes. That
            // end call sits outside the table-exists test, so when dmactiv is missing the feedback
            // still gets a matched start and end, with nothing logged between them. Any new early
            // return added inside the method has to keep this pairing.
            HealthCheckerFeedback.LogPhaseStart("Table dmactiv", "dmactiv", "Activities");
            // Every later step, including the three column lists, the row scan, the duplicate
            // queries and the orphan queries, sits inside this test. A company database without a
            // dmactiv table therefore produces no table messages at all, only the phase start and
            // end.
            if (Database.DoesTableExist("dmactiv"))
            {
                // Get the field names in the dmactiv table to ensure that it contains the expected fields.
                string[] actualFieldNames = Database.GetAllFieldNames("dmactiv");

                #region NULL values

                // Store the fields in dmactiv which need to be checked for NULL
                List<string> dmactivNull = new List<string>();
                // Columns in this list are only read, never compared: the row loop fetches each
                // one with drSrc[field].ToString() and logs any read that throws. A column joins
                // the list only when the NullValues rule is on and the column really exists in
                // actualFieldNames, so a schema that lacks, for example, helpid skips that read
                // instead of failing on an unknown name. When all 48 listed columns exist, each
                // row costs 48 such reads.
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("id")) dmactivNull.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("activid")) dmactivNull.Add("activid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("starttime")) dmactivNull.Add("starttime");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("duration")) dmactivNull.Add("duration");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("remindmins")) dmactivNull.Add("remindmins");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("ownerid")) dmactivNull.Add("ownerid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("createdid")) dmactivNull.Add("createdid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("groupid")) dmactivNull.Add("groupid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("helpid")) dmactivNull.Add("helpid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("activcolor")) dmactivNull.Add("activcolor");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("frequency")) dmactivNull.Add("frequency");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("every")) dmactivNull.Add("every");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("yearuntil")) dmactivNull.Add("yearuntil");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("sprojid")) dmactivNull.Add("sprojid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("servid")) dmactivNull.Add("servid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("clearedid")) dmactivNull.Add("clearedid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("nemailopt")) dmactivNull.Add("nemailopt");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("timetaken")) dmactivNull.Add("timetaken");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("cost")) dmactivNull.Add("cost");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("recurid")) dmactivNull.Add("recurid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("seriesid")) dmactivNull.Add("seriesid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("callstatus")) dmactivNull.Add("callstatus");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("charge")) dmactivNull.Add("charge");
                // The same pattern holds for every line in this block: the name must match the
                // column name in the table exactly as GetAllFieldNames reports it. If the match
                // fails, Contains returns false and the column is left out of the read test
                // without any message.
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("focauthid")) dmactivNull.Add("focauthid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("billedby")) dmactivNull.Add("billedby");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("stkinqty")) dmactivNull.Add("stkinqty");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("stkoutqty")) dmactivNull.Add("stkoutqty");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("servperiod")) dmactivNull.Add("servperiod");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("eregid")) dmactivNull.Add("eregid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("quantity")) dmactivNull.Add("quantity");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("noteid")) dmactivNull.Add("noteid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("follupid")) dmactivNull.Add("follupid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("contid")) dmactivNull.Add("contid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("payroll")) dmactivNull.Add("payroll");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("repayby")) dmactivNull.Add("repayby");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("issueby")) dmactivNull.Add("issueby");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("returnby")) dmactivNull.Add("returnby");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("jid")) dmactivNull.Add("jid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("costedby")) dmactivNull.Add("costedby");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("phaseid")) dmactivNull.Add("phaseid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("issueid")) dmactivNull.Add("issueid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("returnid")) dmactivNull.Add("returnid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("rid")) dmactivNull.Add("rid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("fcrate")) dmactivNull.Add("fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("fcdec")) dmactivNull.Add("fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("fccharge")) dmactivNull.Add("fccharge");
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("unitprice")) dmactivNull.Add("unitprice");
                // unitcost, like several other names here, is also added to dmactivFields further
                // down. When its read in the row loop throws InvalidOperationException, it is put
                // into errorColumns for that row, and the switch then skips the unitcost range
                // checks for the same row.
                if (DoCheckRule(HealthCheckerRuleTypes.NullValues) && actualFieldNames.Contains("unitcost")) dmactivNull.Add("unitcost");
                #endregion

                #region Dates
                // Store the date fields in dmactiv
                List<KeyValuePair<int, string>> dmactivDates = new List<KeyValuePair<int, string>>();

                // Each entry pairs the column's position in actualFieldNames with its name. The
                // position is passed later as an ordinal to IsDBNull and GetDateTime on a SELECT *
                // reader. These checks therefore rely on the reader returning columns in the same
                // order that GetAllFieldNames lists them. For example, if datecreated is reported
                // at index 3 by GetArrayIndex, the row loop reads ordinal 3 of drSrc for it.
                if (DoCheckRule(HealthCheckerRuleTypes.DateLogic) && actualFieldNames.Contains("datecreated")) dmactivDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateLogic) && actualFieldNames.Contains("datemodified")) dmactivDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateLogic) && actualFieldNames.Contains("startdate")) dmactivDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "startdate"), "startdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateLogic) && actualFieldNames.Contains("dateuntil")) dmactivDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "dateuntil"), "dateuntil"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateLogic) && actualFieldNames.Contains("billdate")) dmactivDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "billdate"), "billdate"));
                // Only these six columns get the old-date test, and only when the DateLogic rule
                // is on. They are read with GetDateTime, so each one must hold a date type in the
                // table. A column of another type listed here would make the date check throw
                // instead of reporting a row.
                if (DoCheckRule(HealthCheckerRuleTypes.DateLogic) && actualFieldNames.Contains("repaydate")) dmactivDates.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "repaydate"), "repaydate"));
                #endregion

                #region dmactiv
                // Store the fields from dmactiv to appear on the per-row checks.
                List<KeyValuePair<int, string>> dmactivFields = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, entries here do not depend on any rule. A column is
                // added whenever it exists, and the switch in the row loop then asks DoCheckRule
                // for each test. As a result, the row scan still runs whenever any of these
                // columns exists, even if every rule is switched off, and then merely reads the
                // rows.
                if (actualFieldNames.Contains("id")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "id"), "id"));
                if (actualFieldNames.Contains("datecreated")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "datecreated"), "datecreated"));
                if (actualFieldNames.Contains("datemodified")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "datemodified"), "datemodified"));
                // The state entry here only drives the required-value test in the switch. The
                // isCompleted flag reads state separately by name on each row, guarded by its own
                // Contains check, so it does not depend on this entry.
                if (actualFieldNames.Contains("state")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "state"), "state"));
                if (actualFieldNames.Contains("activid")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "activid"), "activid"));
                if (actualFieldNames.Contains("startdate")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "startdate"), "startdate"));
                if (actualFieldNames.Contains("starttime")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "starttime"), "starttime"));
                if (actualFieldNames.Contains("duration")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "duration"), "duration"));
                if (actualFieldNames.Contains("remindmins")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "remindmins"), "remindmins"));
                // activtype and priority are the two columns tested as strings. GetStringSafe
                // returning string.Empty counts as missing, the same as a NULL, so a row with an
                // empty activtype fails the required check just like one with no value.
                if (actualFieldNames.Contains("activtype")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "activtype"), "activtype"));
                if (actualFieldNames.Contains("ownerid")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "ownerid"), "ownerid"));
                if (actualFieldNames.Contains("priority")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "priority"), "priority"));
                if (actualFieldNames.Contains("activcolor")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "activcolor"), "activcolor"));
                if (actualFieldNames.Contains("frequency")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "frequency"), "frequency"));
                if (actualFieldNames.Contains("every")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "every"), "every"));
                if (actualFieldNames.Contains("yearuntil")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "yearuntil"), "yearuntil"));
                if (actualFieldNames.Contains("nemailopt")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "nemailopt"), "nemailopt"));
                if (actualFieldNames.Contains("timetaken")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "timetaken"), "timetaken"));
                if (actualFieldNames.Contains("cost")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "cost"), "cost"));
                if (actualFieldNames.Contains("callstatus")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "callstatus"), "callstatus"));
                if (actualFieldNames.Contains("charge")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "charge"), "charge"));
                if (actualFieldNames.Contains("stkinqty")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "stkinqty"), "stkinqty"));
                if (actualFieldNames.Contains("stkoutqty")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "stkoutqty"), "stkoutqty"));
                if (actualFieldNames.Contains("servperiod")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "servperiod"), "servperiod"));
                if (actualFieldNames.Contains("quantity")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "quantity"), "quantity"));
                // jid, issueid, returnid and rid share one range in the switch, -999999999 to
                // 9999999999, and every breach is logged as an error rather than a warning.
                if (actualFieldNames.Contains("jid")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "jid"), "jid"));
                if (actualFieldNames.Contains("issueid")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "issueid"), "issueid"));
                if (actualFieldNames.Contains("returnid")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "returnid"), "returnid"));
                if (actualFieldNames.Contains("rid")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "rid"), "rid"));
                if (actualFieldNames.Contains("fcrate")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "fcrate"), "fcrate"));
                if (actualFieldNames.Contains("fcdec")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "fcdec"), "fcdec"));
                if (actualFieldNames.Contains("fccharge")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "fccharge"), "fccharge"));
                if (actualFieldNames.Contains("unitprice")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "unitprice"), "unitprice"));
                // The switch below has a case for every one of the 34 names added in this block
                // and no default branch. A name added here without a matching case is carried
                // through the loop but never tested.
                if (actualFieldNames.Contains("unitcost")) dmactivFields.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(actualFieldNames, "unitcost"), "unitcost"));
                #endregion

                // Test the table for NULL values and invalid values
                if (dmactivNull.Count > 0 || dmactivDates.Count > 0 || dmactivFields.Count > 0)
                {
                    // This point is reached only when at least one of the three lists is
                    // non-empty. Because dmactivFields fills without regard to rules, that usually
                    // means the scan runs whenever the table has any expected column. The phase
                    // message tells the feedback which step is running before the possibly long
                    // pass over all rows.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This start key is closed by LogEndTime with the identical string after the
                    // scan. The two strings must stay the same for the timing to pair up, and the
                    // end call runs even when no reader could be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,Summary,Invalid values");

                    // One SELECT * reader serves every row check, and the column ordinals stored
                    // in the lists index into its columns. The reader stays open for the whole
                    // scan and is closed after the loop. When GetDataReader returns null, every
                    // row check is skipped, but the end time below is still logged.
                    SqlDataReader drSrc = Database.GetDataReader("SELECT * FROM [dmactiv]", "dmactiv");
                    if (drSrc != null)
                    {
                        // Counts individual null-list reads, not rows, and drives the progress
                        // messages. When dmactivNull is empty this counter never moves, so a scan
                        // that only runs the field checks shows no batch messages at all.
                        int noProgressMessages = 0;
                        // Passed as the last argument to the log calls and cleared once a problem
                        // has been logged, so each later call can tell whether an earlier problem
                        // was already recorded.
                        bool recordHasNoErrors = true;
                        // Numbers the progress messages. The prefix increment in the format call
                        // means the first message reports batch 1, the second batch 2, and so on.
                        int batchCount = 0;
                        // Receives each null-list value as text. The assignment itself is the
                        // test, because reading and converting the value is where an unreadable
                        // column throws.
                        string baseExpression = string.Empty;
                        // Cancellation is checked before each Read, so a cancel request stops the
                        // scan between rows. Problems already logged for earlier rows remain, and
                        // the reader is still closed after the loop.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && drSrc.Read())
                        {
                            // A new list is created for every row, so a column that failed to read
                            // on one row is still checked normally on the next row. The list holds
                            // only column names that threw InvalidOperationException during the
                            // null-list reads.
                            List<string> errorColumns = new List<string>();

                            // Check the NULL fields
                            foreach (string field in dmactivNull)
                            {
                                // Each read is wrapped on its own, so one unreadable column is
                                // logged and the loop goes on to the next column of the same row
                                // instead of ending the scan.
                                try
                                {
                                    // Reading through the name indexer and calling ToString makes
                                    // the provider convert the stored value. A decimal column
                                    // holding a value the provider cannot convert throws
                                    // InvalidOperationException here. A NULL does not throw: it
                                    // converts to an empty string and passes silently.
                                    baseExpression = drSrc[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal-conversion message is matched by its
                                    // leading text and replaced by a plainer reason about the
                                    // value being too large for the field. Any other
                                    // InvalidOperationException keeps its own message. Both
                                    // branches identify the row by its activid value, labelled
                                    // Activity ID.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Cannot read value from 'dmactiv." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "activid", "Activity ID", recordHasNoErrors);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Cannot read value from 'dmactiv." + field + "'. Reason: " + ex.Message + ".", "activid", "Activity ID", recordHasNoErrors);

                                    // Adding the name here makes the switch skip this column for
                                    // the rest of the current row. That prevents a second report
                                    // for the same unreadable value and avoids reading it again
                                    // through the typed getters.
                                    errorColumns.Add(field);
                                    recordHasNoErrors = false;
                                }
                                catch (System.Exception ex)
                                {
                                    // Any other exception type is reported with its own message
                                    // text, again naming the column and identifying the row by
                                    // activid.
                                    HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Cannot read value from 'dmactiv." + field + "'. Reason: " + ex.Message + ".", "activid", "Activity ID", recordHasNoErrors);
                                    recordHasNoErrors = false;
                                }

                                // Counts reads, not rows. With all 48 null-list columns present,
                                // 100000 reads span about 2083.3 rows: after 2083 rows the count
                                // is 99984, so the sixteenth read of row 2084 reaches 100000,
                                // prints batch 1 and resets the counter to zero.
                                if (++noProgressMessages == 100000)
                                {
                                    // Only the message text changes between batches. The counter
                                    // is reset on the next line, so the test above fires again
                                    // after another 100000 reads.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batchCount));
                                    noProgressMessages = 0;
                                }
                            }

                            // Check the dates 
                            foreach (KeyValuePair<int, string> item in dmactivDates)
                            {
                                // Minimum value for a SQL Server date field is 1/1/1753
                                // Use a high-number year to determine if the date is valid.
                                if (!drSrc.IsDBNull(item.Key) && drSrc.GetDateTime(item.Key).Year < 1899)
                                {
                                    // This point is reached only for a non-NULL value whose year
                                    // is below 1899. The three bands work like this: a year before
                                    // 1753 is logged as an error, a year from 1753 to 1898 is
                                    // logged as a suspect warning, and 1899 or later passes. For
                                    // example, a startdate of 1700 gives an error, 1850 gives a
                                    // warning, and 1900 gives nothing.
                                    DateTime testDate = drSrc.GetDateTime(item.Key);
                                    
                                    // Both branches show the date as dd/MM/yyyy and identify the
                                    // row by its id column, labelled Unique ID, rather than by
                                    // activid as the other row checks do.
                                    if (testDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Invalid date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Suspect date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Decides, once per row, whether required-value failures become
                            // warnings instead of errors. The Contains test comes first so that a
                            // table without a state column never reaches drSrc["state"], which
                            // would throw for an unknown name. A NULL state turns into an empty
                            // string through ToString, so isCompleted is true only when the text
                            // is exactly "2".
                            bool isCompleted = actualFieldNames.Contains("state") && drSrc["state"].ToString() == "2";
                            // Check the fields
                            foreach (KeyValuePair<int, string> item in dmactivFields)
                            {
                                //Only check for the field if it was not already logged as a null value.
                                if (!errorColumns.Contains(item.Value))
                                {
                                    // Dispatches on the column name taken from dmactivFields;
                                    // item.Key is the reader ordinal for that column. Within a
                                    // case, each test checks its own rule and its own NULL
                                    // condition, so turning off InvalidValueMaximum, for instance,
                                    // leaves the minimum and required tests of the same column
                                    // running.
                                    switch (item.Value)
                                    {
                                        // id is the only required check that looks at
                                        // IsPreMigrationHealthCheck. A NULL id always fails. A
                                        // zero id fails only outside a pre-migration check, so a
                                        // pre-migration run accepts rows whose id is still 0.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Example: on a normal run, a row with id 0 and
                                                // state "2" gives a warning, while the same row with
                                                // state "1" gives an error. On a pre-migration run,
                                                // both rows pass, and only a NULL id would be
                                                // reported.
                                                if (drSrc.IsDBNull(item.Key) || (HealthCheckerExtensionMethods.GetInt32Safe(drSrc, item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // The same warning-or-error choice appears in every
                                                    // required-value case: rows whose state is "2" get
                                                    // LogTableWarning, and every other row gets
                                                    // LogTableError, with the same message text in both
                                                    // branches.
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.id' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.id' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;
                                        // The three date columns in the switch, datecreated,
                                        // datemodified and startdate, count as empty when they are
                                        // NULL or when they equal VariantBlankDate. Any other date
                                        // passes this test, including the very old dates handled
                                        // by the separate date check earlier in the row.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // This uses GetDateTime directly, so the column must
                                                // be a date type. If it is, a value that is not NULL
                                                // and not equal to VariantBlankDate, such as a valid
                                                // creation date, passes and nothing is logged.
                                                if (drSrc.IsDBNull(item.Key) || drSrc.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.datecreated' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.datecreated' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Same rule as datecreated. It tests only that a
                                                // value is present, not how it relates to
                                                // datecreated; no ordering between the two dates is
                                                // checked anywhere in this method.
                                                if (drSrc.IsDBNull(item.Key) || drSrc.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.datemodified' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.datemodified' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;
                                        // state counts as empty when it is NULL or when
                                        // GetInt16Safe reads it as 0. For those two forms
                                        // isCompleted is false, because the text is "" or "0"
                                        // rather than "2", so a failure here takes the error
                                        // branch.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Example: a state of 0 makes GetInt16Safe return 0,
                                                // so the row is reported. Because isCompleted is
                                                // false for that row, the message goes through
                                                // LogTableError.
                                                if (drSrc.IsDBNull(item.Key) || HealthCheckerExtensionMethods.GetInt16Safe(drSrc, item.Key) == 0)
                                                {
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.state' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.state' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;
                                        // Unlike id, activid treats zero as empty on every run,
                                        // including pre-migration runs. Example: a row with
                                        // activid 0 is reported even when
                                        // IsPreMigrationHealthCheck is true.
                                        case "activid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // activid is also the value every row message in
                                                // this method uses to point at the offending row. A
                                                // row that fails here is therefore reported under an
                                                // empty or zero Activity ID.
                                                if (drSrc.IsDBNull(item.Key) || HealthCheckerExtensionMethods.GetInt32Safe(drSrc, item.Key) == 0)
                                                {
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.activid' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.activid' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;
                                        case "startdate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // startdate gets two independent tests: the old-date
                                                // bands earlier in the row when DateLogic is on, and
                                                // this presence test when RequiredValue is on. A row
                                                // can be reported by both.
                                                if (drSrc.IsDBNull(item.Key) || drSrc.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.startdate' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.startdate' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;
                                        // starttime is the only column that combines range tests
                                        // with a required test. Order matters for the results: the
                                        // range tests skip a zero value, and the required test
                                        // that follows then reports it as empty.
                                        case "starttime":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                // The NULL guard comes before any typed read in
                                                // every range test, so a NULL never reaches
                                                // GetDecimalSafe or the comparison and is never
                                                // reported as out of range. In this case, a NULL is
                                                // left for the required test below to catch.
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    // The allowed band for starttime is -999 to 9999.
                                                    // For example, -1000 fails the minimum test, 10000
                                                    // fails the maximum test, and 0 fails neither but is
                                                    // caught by the required test below.
                                                    decimal minValue = -999.0m;
                                                    // Every range test in this switch skips zero through
                                                    // the fieldValue != 0 part, so 0 is never reported
                                                    // as below a minimum or above a maximum. The actual
                                                    // comparison is delegated to FieldValueIsLess on the
                                                    // reader column, while fieldValue serves only for
                                                    // the zero test and for the message text.
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.starttime' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999.0m;
                                                    // The upper bound is passed to FieldValueIsGreater,
                                                    // which compares the reader column itself. The
                                                    // message prints fieldValue as read by
                                                    // GetDecimalSafe, and the bound is written into the
                                                    // text as a literal, so changing maxValue also means
                                                    // changing the string.
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.starttime' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // Reached after both range tests. A NULL or zero
                                                // starttime is reported as empty. A value that
                                                // failed a range test is not zero, so it passes
                                                // here, and each problem is reported only once.
                                                if (drSrc.IsDBNull(item.Key) || HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key) == 0.0m)
                                                {
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.starttime' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.starttime' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;

                                        // duration has range tests only, from -99999 to 999999,
                                        // and no required test, so a NULL or zero duration is
                                        // never reported. Example: 1000000 fails the maximum test
                                        // and is logged as an error.
                                        case "duration":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    // Like every minimum in this switch, the bound is
                                                    // written into the message text as well, here as
                                                    // '-99999', so the number and the string must change
                                                    // together.
                                                    decimal minValue = -99999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.duration' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.duration' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // remindmins allows -999 to 9999 and has no required test.
                                        // Example: 12000 is above 9999 and is logged as an error,
                                        // while 0 and NULL pass.
                                        case "remindmins":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.remindmins' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.remindmins' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // activtype is also the key checked against dmacttype.code
                                        // in the orphan step. Here it is only required to be
                                        // non-empty, so a value with no parent row passes this
                                        // test and is caught by the orphan query instead.
                                        case "activtype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                // A NULL is tested first, so GetStringSafe only sees
                                                // values that are present. An empty string then
                                                // counts as missing. Whether a value made only of
                                                // spaces counts as empty depends on GetStringSafe
                                                // and is not decided here.
                                                if (drSrc.IsDBNull(item.Key) || HealthCheckerExtensionMethods.GetStringSafe(drSrc, item.Key) == string.Empty)
                                                {
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.activtype' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.activtype' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;
                                        // ownerid counts as empty when it is NULL or when
                                        // GetInt32Safe reads it as 0. Like the other required
                                        // tests, a row with state "2" is reported as a warning and
                                        // any other row as an error.
                                        case "ownerid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                if (drSrc.IsDBNull(item.Key) || HealthCheckerExtensionMethods.GetInt32Safe(drSrc, item.Key) == 0)
                                                {
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.ownerid' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.ownerid' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;
                                        // priority is tested as text, like activtype: NULL and the
                                        // empty string both fail. No list of allowed priority
                                        // values is checked.
                                        case "priority":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
                                            {
                                                if (drSrc.IsDBNull(item.Key) || HealthCheckerExtensionMethods.GetStringSafe(drSrc, item.Key) == string.Empty)
                                                {
                                                    if (isCompleted)
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Field 'dmactiv.priority' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Field 'dmactiv.priority' value is empty but should have a value", "activid", "Activity ID", recordHasNoErrors);

                                                    recordHasNoErrors = false;
                                                }
                                            }
                                            break;
                                        // activcolor allows -9999999 to 99999999, a wider band
                                        // above zero than below it. Example: 100000000 fails the
                                        // maximum test. The column has no required test, so 0 is
                                        // accepted.
                                        case "activcolor":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -9999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.activcolor' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 99999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.activcolor' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // frequency gets three tests in order: the code list, then
                                        // the minimum of 0, then the maximum of 9. Each has its
                                        // own rule switch. A value can trip the code test and a
                                        // range test on the same row, and each is logged
                                        // separately.
                                        case "frequency":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidKeyValue))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    decimal selectedKey = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    // The allowed codes are rebuilt on every row.
                                                    // List.Contains compares decimals by value, so 1
                                                    // read from the column matches the 1.0m entry.
                                                    List<decimal> allowableValues = new List<decimal>();
                                                    allowableValues.Add(1.0m);
                                                    allowableValues.Add(2.0m);
                                                    allowableValues.Add(3.0m);
                                                    allowableValues.Add(4.0m);
                                                    allowableValues.Add(5.0m);

                                                    // Example: 7 is not among 1 to 5, so it gives an
                                                    // unrecognized-code warning, but it is within 0 to
                                                    // 9, so no range error follows. 12 gives both the
                                                    // warning and a maximum error. 0 is not in the list,
                                                    // so it is warned about here even though the range
                                                    // tests skip zero.
                                                    if (!allowableValues.Contains(selectedKey))
                                                    {
                                                        // The code check logs a warning, not an error,
                                                        // unlike the range checks on the same column.
                                                        // ToKeyDisplayText formats the decimal for display
                                                        // in the message, and the list of recognized codes
                                                        // is written into the text by hand.
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Unrecognized code '" + selectedKey.ToKeyDisplayText() + "' in field 'dmactiv." + item.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    // With a minimum of 0 and zero skipped, this test
                                                    // reports only negative values. Example: -1 is
                                                    // logged as an error, and the same -1 was already
                                                    // warned about by the code test above.
                                                    decimal minValue = 0.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.frequency' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.frequency' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // every allows -99 to 999, with no code list and no
                                        // required test. Example: 1000 fails the maximum test,
                                        // -100 fails the minimum test, and 0 passes both.
                                        case "every":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -99.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.every' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.every' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // yearuntil is checked only as a number between -999 and
                                        // 9999. Example: 10000 fails the maximum test. The value
                                        // is not compared with dateuntil or any other date in this
                                        // method.
                                        case "yearuntil":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.yearuntil' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.yearuntil' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nemailopt recognizes only codes 1 and 2, while its
                                        // allowed range is 0 to 9. Example: 3 gives an
                                        // unrecognized-code warning and no range error, and -1
                                        // gives both the warning and a minimum error.
                                        case "nemailopt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidKeyValue))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    decimal selectedKey = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    List<decimal> allowableValues = new List<decimal>();
                                                    allowableValues.Add(1.0m);
                                                    allowableValues.Add(2.0m);

                                                    if (!allowableValues.Contains(selectedKey))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Unrecognized code '" + selectedKey.ToKeyDisplayText() + "' in field 'dmactiv." + item.Value + "'. Recognized codes are '1, 2'", "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            // The range tests on code columns such as this one run
                                            // even when the code test has already warned, because
                                            // each test checks only its own rule. Nothing stops
                                            // the later tests after an earlier one has fired.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = 0.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.nemailopt' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.nemailopt' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // timetaken shares duration's band of -99999 to 999999 and
                                        // likewise has no required test. Example: -100000 fails
                                        // the minimum test and is logged as an error.
                                        case "timetaken":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -99999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.timetaken' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.timetaken' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // cost is one of four columns, with charge, quantity and
                                        // fcrate, whose range breaches go through LogTableWarning
                                        // and use the word expected instead of allowed. The band
                                        // is -9999999999 to 99999999999. Example: 100000000000
                                        // gives a warning, not an error.
                                        case "cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, string.Format("Field 'dmactiv.cost' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            // Although this is only a warning, recordHasNoErrors
                                            // is still cleared, just as it is after an error, so
                                            // later log calls see that the row already has a
                                            // problem.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 99999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, string.Format("Field 'dmactiv.cost' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // callstatus recognizes codes 1 to 6 and allows the range
                                        // 0 to 9. Example: 7 gives an unrecognized-code warning
                                        // but no range error, and 10 gives both the warning and a
                                        // maximum error.
                                        case "callstatus":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidKeyValue))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    decimal selectedKey = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    // As with frequency, the list is rebuilt for every
                                                    // row, and the recognized codes are also written out
                                                    // in the message text. A new code must be added in
                                                    // both places.
                                                    List<decimal> allowableValues = new List<decimal>();
                                                    allowableValues.Add(1.0m);
                                                    allowableValues.Add(2.0m);
                                                    allowableValues.Add(3.0m);
                                                    allowableValues.Add(4.0m);
                                                    allowableValues.Add(5.0m);
                                                    allowableValues.Add(6.0m);

                                                    if (!allowableValues.Contains(selectedKey))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, "Unrecognized code '" + selectedKey.ToKeyDisplayText() + "' in field 'dmactiv." + item.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6'", "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = 0.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.callstatus' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.callstatus' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // charge follows cost exactly: the band is -9999999999 to
                                        // 99999999999, and breaches are reported as warnings.
                                        // Example: -10000000000 fails the minimum test and gives a
                                        // warning.
                                        case "charge":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, string.Format("Field 'dmactiv.charge' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 99999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, string.Format("Field 'dmactiv.charge' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // stkinqty and stkoutqty share the band -99999999999 to
                                        // 999999999999 and, unlike quantity, report breaches as
                                        // errors. Example: 1000000000000 in stkinqty fails the
                                        // maximum test.
                                        case "stkinqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -99999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.stkinqty' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 999999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.stkinqty' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and error level as stkinqty. The two columns
                                        // are checked independently, so no relation between the in
                                        // and out quantities is tested.
                                        case "stkoutqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -99999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.stkoutqty' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 999999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.stkoutqty' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // servperiod shares every's band of -99 to 999. Example:
                                        // 1000 fails the maximum test, and a NULL or zero value
                                        // passes because there is no required test.
                                        case "servperiod":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -99.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.servperiod' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.servperiod' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // quantity uses the same numeric band as stkinqty,
                                        // -99999999999 to 999999999999, but logs breaches as
                                        // warnings with expected wording. Example: 1000000000000
                                        // gives a warning.
                                        case "quantity":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -99999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, string.Format("Field 'dmactiv.quantity' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 999999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, string.Format("Field 'dmactiv.quantity' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jid, issueid, returnid and rid each allow -999999999 to
                                        // 9999999999 and log breaches as errors. Example:
                                        // 10000000000 in jid fails the maximum test. None of these
                                        // columns is checked for a matching parent row in this
                                        // method.
                                        case "jid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.jid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.jid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and handling as jid. issueid and returnid
                                        // are also in the null list, so an unreadable value there
                                        // skips this case for that row through errorColumns.
                                        case "issueid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.issueid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.issueid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and handling as jid. Only zero, NULL and
                                        // out-of-band values are treated specially; negative
                                        // values inside the band pass.
                                        case "returnid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.returnid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.returnid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and handling as jid. These four cases differ
                                        // only in the column name written into the message.
                                        case "rid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.rid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.rid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // fcrate uses the cost and charge band, -9999999999 to
                                        // 99999999999, and reports breaches as warnings. Example:
                                        // 100000000000 gives a warning, while negative values down
                                        // to -9999999999 pass.
                                        case "fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, string.Format("Field 'dmactiv.fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 99999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmactiv", drSrc, string.Format("Field 'dmactiv.fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // fcdec allows 0 to 9 and logs breaches as errors.
                                        // Example: -1 fails the minimum test, 12 fails the maximum
                                        // test, and 0 passes both because zero is skipped.
                                        case "fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = 0.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // fccharge uses the narrower jid-style band, -999999999 to
                                        // 9999999999, and logs errors, unlike charge, which logs
                                        // warnings. Example: -1000000000 fails the minimum test.
                                        case "fccharge":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.fccharge' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.fccharge' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // unitprice allows -999999999 to 9999999999 and logs
                                        // breaches as errors. Example: 10000000000 fails the
                                        // maximum test.
                                        case "unitprice":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.unitprice' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.unitprice' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // unitcost has the same band and error level as unitprice.
                                        // It is the last case; values read into errorColumns for
                                        // this column skip both of its tests on that row.
                                        case "unitcost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMinimum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for minimum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal minValue = -999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsLess(item.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.unitcost' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueMaximum))
                                            {
                                                if (!drSrc.IsDBNull(item.Key))
                                                {
                                                    // Check for maximum value
                                                    decimal fieldValue = HealthCheckerExtensionMethods.GetDecimalSafe(drSrc, item.Key);
                                                    decimal maxValue = 9999999999.0m;
                                                    if (fieldValue != 0.0m && drSrc.FieldValueIsGreater(item.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, string.Format("Field 'dmactiv.unitcost' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "activid", "Activity ID", recordHasNoErrors);
                                                        recordHasNoErrors = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The scan reader is closed here, before the duplicate and orphan steps
                        // open their own readers. A cancelled scan still arrives here, because
                        // cancellation only ends the while loop.
                        drSrc.Close();
                        drSrc = null;
                    }

                    // Closes the timing opened before the scan, using the same key string. It runs
                    // whether the reader was opened or not.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,Summary,Invalid values");
                }

                #region Duplicate Values

                // Let the system check for duplicate values in table
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The duplicate timing is logged whenever the Duplicates rule is on, even when
                    // cancellation skips both queries, so the start and end below always pair.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,Summary,Duplicates");
                    // Cancellation is tested once before the activid query and again before the id
                    // query, not inside the read loops. A query that has started reads all of its
                    // result rows.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The activid duplicate query runs on every run, including pre-migration
                        // runs. The id query further down is skipped in pre-migration runs, which
                        // matches the required check on id accepting zero there.
                        if (actualFieldNames.Contains("activid"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Because the query groups by activid, it returns one row per repeated
                            // value, not one per duplicated record. Example: activid 42 held by
                            // three rows gives one result row, 42 with a count of 3, and one
                            // error. Under SQL grouping, several NULL activid values also form one
                            // group and are reported together.
                            SqlDataReader drSrc = Database.GetDataReader("SELECT [activid], count(*) FROM [dmactiv] GROUP BY [activid] HAVING count(*) > 1", "dmactiv");
                            if (drSrc != null)
                            {
                                int noProgressMessages = 0;
                                while (drSrc.Read())
                                {
                                    // GetExpression renders the grouped activid value for the
                                    // message. The last argument is true for the first result row
                                    // and again each time the counter has just wrapped back to
                                    // zero.
                                    HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Duplicate values '" + drSrc.GetExpression("activid") + "' found in 'activid'. This should be unique.", "activid", "Activity ID", noProgressMessages == 0);

                                    // This counter only controls that flag: it resets after 100000
                                    // rows, so rows 1, 100001, 200001 and so on are logged with
                                    // true.
                                    if (++noProgressMessages == 100000)
                                        noProgressMessages = 0;
                                }

                                drSrc.Close();
                                drSrc = null;
                            }
                        }
                        // IsPreMigrationHealthCheck skips this second query. The id check
                        // therefore reports repeated id values only on normal runs, including
                        // repeated zeros, which the required check on a normal run has already
                        // reported one row at a time.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        {
                            if (actualFieldNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // Works like the activid query: one result row per repeated id
                                // value. Messages name the id column and label it Id rather than
                                // Activity ID.
                                SqlDataReader drSrc = Database.GetDataReader("SELECT [id], count(*) FROM [dmactiv] GROUP BY [id] HAVING count(*) > 1", "dmactiv");
                                if (drSrc != null)
                                {
                                    int noProgressMessages = 0;
                                    while (drSrc.Read())
                                    {
                                        // The flag follows the same pattern as the activid loop:
                                        // true on the first result row and after each wrap of the
                                        // counter.
                                        HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Duplicate values '" + drSrc.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", noProgressMessages == 0);

                                        if (++noProgressMessages == 100000)
                                            noProgressMessages = 0;
                                    }

                                    drSrc.Close();
                                    drSrc = null;
                                }
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,Summary,Duplicates");
                }
                #endregion

                #region Referential Integrity Checks

                // Three separate orphan checks follow, for activtype against dmacttype.code,
                // result against dmactres.code and sprojid against dmsproj.sprojid. Each one runs
                // only if cancellation has not been requested, the child column exists in dmactiv
                // and the parent column exists in its parent table.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    // Check that the parent of dmactiv.activtype can be found.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && actualFieldNames.Contains("activtype"))
                    {
                        // Each orphan check has its own timing key naming child and parent. The
                        // start and end calls both sit inside the outer if, so they pair even when
                        // the parent table lacks the key column and no query runs.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,dmacttype,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Check for foreign keys in dmacttype.
                        string[] actualFields = Database.GetAllFieldNames("dmacttype", "dmactiv");
                        // Without a code column in dmacttype, the join could not be built, so the
                        // scan is skipped without any message. The absent column is not itself
                        // reported.
                        if (actualFields.Contains("code"))
                        {
                            // Scan for non-matching records
                            SqlDataReader drSrc = Database.GetDataReader("SELECT child.* FROM [dmactiv] child LEFT OUTER JOIN [dmacttype] parent on child.[activtype] = parent.[code] where " + "parent.[code] is null and (child.[activtype] <> '') ", "dmactiv");
                            // The query above keeps only child rows whose join found no parent and
                            // whose activtype is not empty. Under SQL comparison rules, a NULL
                            // activtype makes the <> test unknown, so NULL values are skipped as
                            // well. Example: 'XYZ' with no dmacttype row coded 'XYZ' is reported,
                            // while '' and NULL are not.
                            if (drSrc != null)
                            {
                                int noProgressMessages = 0;
                                while (drSrc.Read())
                                {
                                    // One error is logged per orphaned child row, not per distinct
                                    // missing key. Ten rows sharing one unknown activtype give ten
                                    // errors. Because the query selects child.*, the activtype
                                    // value can be read by name for the message.
                                    HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Referential integrity issue. No matching record can be found in 'dmacttype' for foreign key '" + drSrc["activtype"].ToKeyDisplayText() + "'", "activid", "Activity ID", noProgressMessages == 0);

                                    if (++noProgressMessages == 100000)
                                        noProgressMessages = 0;
                                }

                                drSrc.Close();
                                drSrc = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,dmacttype,Orphans");
                    }

                    // Check that the parent of dmactiv.result can be found.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && actualFieldNames.Contains("result"))
                    {
                        // Same shape as the activtype check, but the child column is result and
                        // the parent is dmactres.code. Empty and NULL result values are not
                        // treated as orphans.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,dmactres,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Check for foreign keys in dmactres.
                        string[] actualFields = Database.GetAllFieldNames("dmactres", "dmactiv");
                        if (actualFields.Contains("code"))
                        {
                            // Scan for non-matching records
                            SqlDataReader drSrc = Database.GetDataReader("SELECT child.* FROM [dmactiv] child LEFT OUTER JOIN [dmactres] parent on child.[result] = parent.[code] where " + "parent.[code] is null and (child.[result] <> '') ", "dmactiv");
                            // The query above joins child.result to parent.code and keeps
                            // unmatched, non-empty values. Example: a result of 'DONE' with no
                            // dmactres row coded 'DONE' gives one error per such dmactiv row.
                            if (drSrc != null)
                            {
                                int noProgressMessages = 0;
                                while (drSrc.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Referential integrity issue. No matching record can be found in 'dmactres' for foreign key '" + drSrc["result"].ToKeyDisplayText() + "'", "activid", "Activity ID", noProgressMessages == 0);

                                    if (++noProgressMessages == 100000)
                                        noProgressMessages = 0;
                                }

                                drSrc.Close();
                                drSrc = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,dmactres,Orphans");
                    }

                    // Check that the parent of dmactiv.sprojid can be found.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && actualFieldNames.Contains("sprojid"))
                    {
                        // sprojid is numeric, so the query treats 0, not the empty string, as
                        // meaning no reference. The parent key has the same name, sprojid, in
                        // dmsproj.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,dmsproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Check for foreign keys in dmsproj.
                        string[] actualFields = Database.GetAllFieldNames("dmsproj", "dmactiv");
                        // The parent column checked here is dmsproj.sprojid. When it is absent the
                        // scan is skipped, but the timing start and end around it still pair.
                        if (actualFields.Contains("sprojid"))
                        {
                            // Scan for non-matching records
                            SqlDataReader drSrc = Database.GetDataReader("SELECT child.* FROM [dmactiv] child LEFT OUTER JOIN [dmsproj] parent on child.[sprojid] = parent.[sprojid] where " + "parent.[sprojid] is null and (child.[sprojid] <> (0)) ", "dmactiv");
                            // The query above reports rows whose sprojid is neither 0 nor NULL and
                            // has no dmsproj row with the same sprojid. Example: sprojid 15 with
                            // no dmsproj row 15 is reported, while 0 is not.
                            if (drSrc != null)
                            {
                                int noProgressMessages = 0;
                                while (drSrc.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmactiv", drSrc, "Referential integrity issue. No matching record can be found in 'dmsproj' for foreign key '" + drSrc["sprojid"].ToKeyDisplayText() + "'", "activid", "Activity ID", noProgressMessages == 0);

                                    if (++noProgressMessages == 100000)
                                        noProgressMessages = 0;
                                }

                                drSrc.Close();
                                drSrc = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,dmsproj,Orphans");
                    }

                    // Logs an end time under the overall orphan key once all three parent checks
                    // have run or been skipped. It is reached whenever the ReferentialIntegrity
                    // rule is on.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,Orphans");
                }
                #endregion
            }


            // Closes the phase opened at the top of the method. It runs for every call, whether or
            // not the table existed or any check ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion

    }
}
