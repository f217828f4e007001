/*
 * Checks the wesqds table of a SQL Server company database for bad data and reports each problem
 * through HealthCheckerFeedback, as one part of a partial class derived from CoreHealthChecker.
 * ValidateTable_wesqds first confirms the table exists and reads its column names, then builds
 * lists of fields to test according to which rule types DoCheckRule enables. It then runs up to
 * four queries: a full scan of every row for unreadable, very old or empty values, a GROUP BY for
 * repeated id values, and two outer joins for wq_code and wq_ref values with no parent in wsqdhr
 * or wname. Each pass is bracketed by LogStartTime and LogEndTime calls with matching keys, and
 * the whole check sits between LogPhaseStart and LogPhaseEnd, with cancellation polled between
 * rows and before the later passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region wesqds Table
#pragma warning disable 162

        /// <summary>
        /// DataCollection/Forms/PAYSCHED.frm
        ///     * DataCollection/Forms/MAINFRM.frm
        ///     * DataCollection/Module/PRMODULE.bas
        ///     * ^-----wesqds      (that code uses wesqds, however no usage for it could be found) -----^
        ///     * Opera 3 SqlServer is missing sq_crdate, sq_cruser, sq_amdate, sq_amuser, sq_work fields 
        /// datecreated datetime,
        /// datemodified datetime,
        /// state int,
        /// wq_code varchar(MAX),
        /// wq_ref varchar(MAX),
        /// wq_qdsttm int,
        /// wq_qdstdt datetime,
        /// wq_qdstyr int,
        /// wq_qdstwk int,
        /// wq_qdstpd int,
        /// wq_qdndtm int,
        /// wq_qdnddt datetime,
        /// wq_qdndyr int,
        /// wq_qdndwk int,
        /// wq_qdndpd int,
        /// sq_work char(251), - unused for variant, empty string
        /// sq_amdate datetime, - unused for variant, empty string
        /// sq_amuser char(251), - unused for variant, empty string
        /// sq_crdate datetime, - unused for variant, empty string
        /// sq_cruser char(251), - unused for variant, empty string
        /// </summary>
        private void ValidateTable_wesqds()
        {
            // wesqds (SSP Employee QDs)
            HealthCheckerFeedback.LogPhaseStart("Table wesqds",
                                                        "wesqds",
                                                        "SSP Employee QDs");

            //////////////////////////////////////////////////////////////////////////////
            // Which tables do we have in this database?
            //////////////////////////////////////////////////////////////////////////////
            if (Database.DoesTableExist("wesqds"))
            {
                // Every later step tests membership in this list before touching a column, so a
                // column absent from this database is skipped rather than read. The indexes taken
                // from it with GetArrayIndex are later used as reader ordinals on a SELECT *
                // query, so they depend on that query returning columns in the same order as this
                // list.
                String[] wesqdsFields = Database.GetAllFieldNames("wesqds", "");

                //////////////////////////////////////////////////////////////////////////////
                // Mandatory Fields
                //////////////////////////////////////////////////////////////////////////////
                List<String> mandatoryFields = new List<String>();
                // Only id is ever placed in the mandatory list; the list stays empty when the
                // Mandatory rule is off or the column does not exist.
                if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                    if (wesqdsFields.Contains("id"))
                        mandatoryFields.Add("id");

                //////////////////////////////////////////////////////////////////////////////
                // Date Fields
                //////////////////////////////////////////////////////////////////////////////
                List<KeyValuePair<Int32, String>> dateFields = new List<KeyValuePair<Int32, String>>();
                // Each date column is paired with its position so the row loop can read it by
                // ordinal; with the Date rule off, the list stays empty and no date checks run.
                if (DoCheckRule(HealthCheckerRuleTypes.Date))
                    if (wesqdsFields.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("datecreated"), "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.Date))
                    if (wesqdsFields.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("datemodified"), "datemodified"));

                // Of the two wq_ dates in the table, only wq_qdstdt is put through the old-date
                // check here.
                if (DoCheckRule(HealthCheckerRuleTypes.Date))
                    if (wesqdsFields.Contains("wq_qdstdt"))
                        dateFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("wq_qdstdt"), "wq_qdstdt"));

                // The sq_ date columns are added only when the column exists, since Contains
                // returns false for a column this database does not have.
                if (DoCheckRule(HealthCheckerRuleTypes.Date))
                    if (wesqdsFields.Contains("sq_crdate"))
                        dateFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("sq_crdate"), "sq_crdate"));

                // Like sq_crdate, sq_amdate is checked only if present.
                if (DoCheckRule(HealthCheckerRuleTypes.Date))
                    if (wesqdsFields.Contains("sq_amdate"))
                        dateFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                //////////////////////////////////////////////////////////////////////////////
                // Cleanse Fields
                //////////////////////////////////////////////////////////////////////////////
                // Fields that will be cleanses go into this array
                List<KeyValuePair<Int32, String>> keyFields = new List<KeyValuePair<Int32, String>>();
                // Unlike the lists above, key fields are collected whatever rules are on; the Data
                // rule is tested inside each switch case instead, so the row scan below still runs
                // whenever id exists even if only other rules are enabled.
                if (wesqdsFields.Contains("id"))
                    keyFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("id"), "id"));

                // datecreated and datemodified appear both here and in the date list, so one row
                // can yield both an old-date message and an empty-value message for the same
                // column.
                if (wesqdsFields.Contains("datecreated"))
                    keyFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("datecreated"), "datecreated"));

                if (wesqdsFields.Contains("datemodified"))
                    keyFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("datemodified"), "datemodified"));

                // state is checked for being empty here and is also read separately on each row to
                // decide whether problems are logged as errors or warnings.
                if (wesqdsFields.Contains("state"))
                    keyFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("state"), "state"));

                // wq_ref is also the key used in the wname orphan check further down.
                if (wesqdsFields.Contains("wq_ref"))
                    keyFields.Add(new KeyValuePair<Int32, String>(wesqdsFields.GetArrayIndex("wq_ref"), "wq_ref"));

                //////////////////////////////////////////////////////////////////////////////
                // Check for and log invalid/missing entries
                // HealthCheckerRuleLevelTypes.Mandatory
                // HealthCheckerRuleLevelTypes.Date
                // HealthCheckerRuleLevelTypes.Data
                // Checks for mandatory fields, invalid dates (must not be before 1753)
                // and invalid numbers and logs errors for the ones that cause exceptions
                //////////////////////////////////////////////////////////////////////////////
                if (mandatoryFields.Count > 0 || dateFields.Count > 0 || keyFields.Count > 0)
                {
                    // This scan reads every row of wesqds once, so its cost grows with table size;
                    // progress messages below report every 100,000 field reads.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key passed here must match the one given to LogEndTime after the scan so
                    // the timing pairs up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wesqds,Summary,Invalid values");

                    // A null reader means the query could not be opened; in that case the whole
                    // row scan is skipped but the end time is still logged.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [wesqds]", "wesqds", "");
                    if (dataReader != null)
                    {
                        // iteration counts field reads in the mandatory loop and drives the batch
                        // progress message; batchCount numbers those messages.
                        Int32 iteration = 0;
                        // firstTime is handed to each error logged in this scan and cleared after
                        // the first one, so only the first problem of the scan is logged with it
                        // set.
                        bool firstTime = true;
                        Int32 batchCount = 0;
                        // fieldData only receives the converted value so the read is attempted;
                        // the value itself is not used afterwards.
                        String fieldData = String.Empty;

                        // Cancellation is checked before each row is fetched, so a cancel stops
                        // the scan at the next row boundary and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            //////////////////////////////////////////////////////////////////////////////
                            // Fields we could not read as the reported value was invalid
                            //////////////////////////////////////////////////////////////////////////////
                            List<String> missingFields = new List<String>();

                            // CHECK THAT EACH FIELD CAN BE READ
                            foreach (String fieldName in mandatoryFields)
                            {
                                // Each mandatory field is read in its own try block so one
                                // unreadable value does not stop the other fields or the rest of
                                // the row from being checked.
                                try
                                {
                                    // Reading by column name and converting to a string forces the
                                    // provider to materialise the value; a decimal that exceeds
                                    // what the provider can represent surfaces here as an
                                    // InvalidOperationException.
                                    fieldData = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Flag up a more helpful error if the cause was because a value was too big
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Cannot read value from 'wesqds." + fieldName +
                                                                                                  "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                                                                                                "id", "Unique ID",
                                                                                                                                firstTime);
                                    // Flag up a problem with the field
                                    else
                                        HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Cannot read value from 'wesqds." + fieldName +
                                                                                                  "'. Reason: " + ex.Message + ".",
                                                                                                                                    "id", "Unique ID",
                                                                                                                                    firstTime);
                                    // Log the field as having a problem so we can avoid further more specific checks on this value
                                    missingFields.Add(fieldName);
                                    // Only fields that failed with InvalidOperationException are
                                    // recorded in missingFields; the key-field checks below skip
                                    // any field in that list so the same bad value is not reported
                                    // twice.
                                    firstTime = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its own message, but the
                                    // field is not added to missingFields, so the key-field checks
                                    // still run on it.
                                    HealthCheckerFeedback.LogTableError("wesqds", dataReader, "Cannot read value from 'wesqds." + fieldName +
                                                                                              "'. Reason: " + ex.Message + ".",
                                                                                                                                "id", "Unique ID",
                                                                                                                                firstTime);
                                    firstTime = false;
                                }
                                // The counter advances once per mandatory field read, not once per
                                // row; with id as the only mandatory field that is one per row, so
                                // batch 1 is announced after 100,000 rows.
                                iteration++;

                                // Feedback
                                if (iteration == 100000)
                                {
                                    // batchCount keeps rising across the whole scan, so messages
                                    // read batch 1, batch 2 and so on.
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCount));
                                    // Resetting to zero makes the message fire again after the
                                    // next 100,000 reads.
                                    iteration = 0;
                                }
                            }

                            // CHECK ALL DATE FIELDS THAT THEY ARE USEFUL DATE RANGES
                            foreach (KeyValuePair<Int32, String> checkField in dateFields)
                            {
                                // Null dates are skipped, and only dates before 1899 go further,
                                // so a normal modern date costs one read and logs nothing. For
                                // example a year of 1950 passes silently, 1800 leads to a warning
                                // and 1700 to an error.
                                if ((!dataReader.IsDBNull(checkField.Key)) && dataReader.GetDateTime(checkField.Key).Year < 1899)
                                {
                                    // The value is read a second time by ordinal for the message;
                                    // it is the same column and row as the year test above.
                                    DateTime checkDate = dataReader.GetDateTime(checkField.Key);
                                    // Dates before 1753 are logged as errors, and dates from 1753
                                    // up to 1898 only as suspect warnings. Both calls pass true
                                    // directly and leave firstTime unchanged.
                                    if (checkDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wesqds",
                                                                            dataReader,
                                                                            "Invalid date '" + checkDate.ToString("dd/MM/yyyy") +
                                                                            "' in field '" + checkField.Value +
                                                                            "'. Cannot have a date prior to 01/01/1753.",
                                                                                        "id", "Unique ID",
                                                                                        true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wesqds",
                                                                                dataReader,
                                                                                "Suspect date '" + checkDate.ToString("dd/MM/yyyy") +
                                                                                "' in field '" + checkField.Value +
                                                                                "'. Very old date encountered.",
                                                                                "id", "Unique ID",
                                                                                true);
                                }
                            }

                            // CHECK FOR NON-CLSNSED WEEKLY TIMESHEETS
                            bool possibleWeeklyTimesheetNotClosed = (wesqdsFields.Contains("state") && dataReader["state"].ToString() == "2");

                            // CLEANSE VARIOUS NON NULLBLE VALUES - VANILLA IS NON CLEANABLE SO DO NOT CLEANSE THESE FIELDS

                            // CHECK SPECIFIC FIELDS FOR INVALID ENTRIES
                            foreach (KeyValuePair<Int32, String> checkField in keyFields)
                                if (!missingFields.Contains(checkField.Value))
                                    switch (checkField.Value)
                                    {
                                        // A null id is always flagged, while an id of 0 is flagged
                                        // only outside a pre-migration check. For example id 0 in
                                        // a pre-migration run is accepted, but id 0 in a normal
                                        // run is logged; when state is 2 the message is downgraded
                                        // to a warning.
                                        case "id": if (DoCheckRule(HealthCheckerRuleTypes.Data))
                                                       if ((dataReader.IsDBNull(checkField.Key)) || (dataReader.GetInt32Safe(checkField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                       {
                                                           // When possibleWeeklyTimesheetNotClosed is true,
                                                           // meaning state reads as 2, every empty-value
                                                           // problem in this switch is logged as a warning
                                                           // rather than an error.
                                                           if (possibleWeeklyTimesheetNotClosed)
                                                               HealthCheckerFeedback.LogTableWarning("wesqds",
                                                                                                     dataReader,
                                                                                                     "Field 'wesqds.id' value is empty but should have a value",
                                                                                                            "id", "Unique ID",
                                                                                                            firstTime);
                                                           else
                                                               HealthCheckerFeedback.LogTableError("wesqds",
                                                                                                    dataReader,
                                                                                                    "Field 'wesqds.id' value is empty but should have a value",
                                                                                                            "id", "Unique ID",
                                                                                                            firstTime);
                                                           // Clearing firstTime after any logged problem,
                                                           // warning or error, keeps the flag set only for the
                                                           // first problem in the scan.
                                                           firstTime = false;
                                                       }
                                                       break;
                                        // datecreated counts as empty when it is null or equals
                                        // VariantBlankDate, a value defined outside this method.
                                        case "datecreated": if (DoCheckRule(HealthCheckerRuleTypes.Data))
                                                                if ((dataReader.IsDBNull(checkField.Key)) || (dataReader.GetDateTime(checkField.Key) == VariantBlankDate))
                                                                {
                                                                    if (possibleWeeklyTimesheetNotClosed)
                                                                        HealthCheckerFeedback.LogTableWarning("wesqds",
                                                                                                              dataReader,
                                                                                                              "Field 'wesqds.datecreated' value is empty but should have a value",
                                                                                                                        "id", "Unique ID",
                                                                                                                        firstTime);
                                                                    else
                                                                        HealthCheckerFeedback.LogTableError("wesqds",
                                                                                                            dataReader,
                                                                                                            "Field 'wesqds.datecreated' value is empty but should have a value",
                                                                                                                    "id", "Unique ID",
                                                                                                                    firstTime);
                                                                    firstTime = false;
                                                                }
                                                                break;
                                        // datemodified uses the same null or VariantBlankDate test
                                        // as datecreated.
                                        case "datemodified": if (DoCheckRule(HealthCheckerRuleTypes.Data))
                                                                 if ((dataReader.IsDBNull(checkField.Key)) || (dataReader.GetDateTime(checkField.Key) == VariantBlankDate))
                                                                 {
                                                                     if (possibleWeeklyTimesheetNotClosed)
                                                                         HealthCheckerFeedback.LogTableWarning("wesqds",
                                                                                                               dataReader,
                                                                                                               "Field 'wesqds.datemodified' value is empty but should have a value",
                                                                                                                        "id", "Unique ID",
                                                                                                                        firstTime);
                                                                     else
                                                                         HealthCheckerFeedback.LogTableError("wesqds",
                                                                                                             dataReader,
                                                                                                             "Field 'wesqds.datemodified' value is empty but should have a value",
                                                                                                                        "id", "Unique ID",
                                                                                                                        firstTime);
                                                                     firstTime = false;
                                                                 }
                                                                 break;
                                        // A state of 0 or null is flagged as empty. A row with
                                        // state 2 never fails this test, because 2 is neither null
                                        // nor 0.
                                        case "state": if (DoCheckRule(HealthCheckerRuleTypes.Data))
                                                          if ((dataReader.IsDBNull(checkField.Key)) || (dataReader.GetInt16Safe(checkField.Key) == 0))
                                                          {
                                                              if (possibleWeeklyTimesheetNotClosed)
                                                                  HealthCheckerFeedback.LogTableWarning("wesqds",
                                                                                                        dataReader,
                                                                                                        "Field 'wesqds.state' value is empty but should have a value",
                                                                                                                        "id", "Unique ID",
                                                                                                                        firstTime);
                                                              else
                                                                  HealthCheckerFeedback.LogTableError("wesqds",
                                                                                                       dataReader,
                                                                                                       "Field 'wesqds.state' value is empty but should have a value",
                                                                                                            "id", "Unique ID",
                                                                                                            firstTime);
                                                              firstTime = false;
                                                          }
                                                          break;
                                        // wq_ref is flagged when null or when GetStringSafe
                                        // returns an empty string.
                                        case "wq_ref": if (DoCheckRule(HealthCheckerRuleTypes.Data))
                                                           if ((dataReader.IsDBNull(checkField.Key)) || (dataReader.GetStringSafe(checkField.Key) == ""))
                                                           {
                                                               if (possibleWeeklyTimesheetNotClosed)
                                                                   HealthCheckerFeedback.LogTableWarning("wesqds",
                                                                                                         dataReader,
                                                                                                         "Field 'wesqds.wq_ref' value is empty but should have a value",
                                                                                                                        "id", "Unique ID",
                                                                                                                        firstTime);
                                                               else
                                                                   HealthCheckerFeedback.LogTableError("wesqds",
                                                                                                        dataReader,
                                                                                                        "Field 'wesqds.wq_ref' value is empty but should have a value",
                                                                                                            "id", "Unique ID",
                                                                                                            firstTime);
                                                               firstTime = false;
                                                           }
                                                           break;
                                    }
                        }

                        // The reader is closed once the loop ends, either after the last row or on
                        // cancellation, so the next query can be opened.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Closes the timing opened before the scan, and runs even when the reader
                    // could not be obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,Summary,Invalid values");
                }


                //////////////////////////////////////////////////////////////////////////////
                // Check for and log duplicate entries
                //////////////////////////////////////////////////////////////////////////////
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The duplicates timing is logged whenever the rule is on, even when the check
                    // is then skipped for cancellation, a pre-migration run or a missing id
                    // column.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wesqds,Summary,Duplicates");

                    // Duplicate ids are not looked for in a pre-migration check, which matches the
                    // id case above that also accepts id 0 in that mode.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck))
                        if (wesqdsFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each returned row is one id value that appears more than once, not
                            // one row per copy; three rows sharing id 7 give a single message for
                            // 7.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [wesqds] GROUP BY [id] HAVING count(*) > 1", "wesqds", "");
                            if (dataReader != null)
                            {
                                Int32 iteration = 0;

                                // This loop does not poll for cancellation, so once started it
                                // runs to the end of the duplicate list.
                                while (dataReader.Read())
                                {
                                  // The last argument is true for the first duplicate and again
                                  // after every reset of the counter, so with 250,000 duplicate
                                  // ids it is true for the 1st, 100,001st and 200,001st.
                                  HealthCheckerFeedback.LogTableError("wesqds",
                                                                      dataReader,
                                                                      "Duplicate values '" + dataReader.GetExpression("id") +
                                                                      "' found in 'id'. This should be unique.",
                                                                                        "id", "Unique ID",
                                                                                        iteration == 0);
                                  iteration++;
                                  if (iteration == 100000)
                                      iteration = 0;
                                }

                                // The reader is closed before the orphan checks open their own
                                // queries.
                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                    // Matches the LogStartTime key used at the start of the duplicates step.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,Summary,Duplicates");
                }

                //////////////////////////////////////////////////////////////////////////////
                // Check for and log orphaned records
                //////////////////////////////////////////////////////////////////////////////
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
                {
                    // The wsqdhr orphan check runs only when wesqds has a wq_code column; the
                    // parent's columns are checked next.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (wesqdsFields.Contains("wq_code")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wesqds,wsqdhr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Field names of the parent table wsqdhr are fetched so the join is only
                        // attempted when its key column exists.
                        String[] wsqdhrChildFields = Database.GetAllFieldNames("wsqdhr", "wesqds");
                        // If wsqdhr has no wj_code column, no query is run but the start and end
                        // times are still logged.
                        if (wsqdhrChildFields.Contains("wj_code"))
                        {
                            // The LEFT OUTER JOIN keeps child rows with no parent, and the IS NULL
                            // filter keeps only those. Rows whose wq_code is an empty string are
                            // left out, and under SQL comparison rules a NULL wq_code also fails
                            // the <> test, so blank keys are never reported as orphans.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [wesqds] child LEFT OUTER JOIN [wsqdhr] parent on child.[wq_code] = parent.[wj_code] where parent.[wj_code] is null and (child.[wq_code] <> '') ", "wesqds", "");
                            if (dataReader != null)
                            {
                                Int32 iteration = 0;

                                while (dataReader.Read())
                                {
                                    // One error is logged per orphaned child row, showing the
                                    // unmatched wq_code as formatted by ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("wesqds",
                                                                        dataReader,
                                                                        "Referential integrity issue. No matching record can be found in 'wsqdhr' for foreign key '" +
                                                                        dataReader["wq_code"].ToKeyDisplayText() + "'",
                                                                                        "id", "Unique ID",
                                                                                        iteration == 0);
                                    // As in the duplicates loop, the counter only controls when
                                    // the last argument passed to LogTableError is true; it is
                                    // reset every 100,000 rows.
                                    iteration++;
                                    if (iteration == 100000)
                                        iteration = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,wsqdhr,Orphans");
                    }


                    // The second orphan check is independent of the first and runs when wesqds has
                    // a wq_ref column, unless processing has been cancelled.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (wesqdsFields.Contains("wq_ref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wesqds,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Field names of wname are fetched so the join is only attempted when
                        // wn_ref exists.
                        String[] wnameChildFields = Database.GetAllFieldNames("wname", "wesqds");
                        if (wnameChildFields.Contains("wn_ref"))
                        {
                            // Same pattern as the wsqdhr query: child rows whose non-empty wq_ref
                            // has no matching wn_ref in wname.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [wesqds] child LEFT OUTER JOIN [wname] parent on child.[wq_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wq_ref] <> '') ", "wesqds", "");
                            if (dataReader != null)
                            {
                                Int32 iteration = 0;

                                while (dataReader.Read())
                                {
                                    // Reports each wesqds row whose wq_ref has no wname record.
                                    HealthCheckerFeedback.LogTableError("wesqds",
                                                                        dataReader,
                                                                        "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" +
                                                                        dataReader["wq_ref"].ToKeyDisplayText() + "'",
                                                                                        "id", "Unique ID",
                                                                                        iteration == 0);
                                    iteration++;
                                    if (iteration == 100000)
                                        iteration = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        // Matches the wname orphan LogStartTime key.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,wname,Orphans");
                    }

                    // This end time is logged whenever the Orphans rule is on, after both orphan
                    // checks, whether or not either ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wesqds,Orphans");
                }
            }

            // Runs even when wesqds does not exist, so every LogPhaseStart at the top of the
            // method is paired with this phase end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
#pragma warning restore 162
        #endregion
    }
}
