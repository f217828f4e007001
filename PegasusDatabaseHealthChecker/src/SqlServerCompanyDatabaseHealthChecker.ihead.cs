/*
 * Checks the rows of the ihead table in a SQL Server company database and reports each problem
 * through HealthCheckerFeedback as a table error or a table warning. One method first builds three
 * column lists from the field names the table really has: columns whose values are test-read, date
 * columns checked for age, and columns with their own value rules. It then reads the table once,
 * forward-only, and applies those three kinds of check to each row in that order. After the scan
 * it runs grouped queries that find duplicate ih_doc and id values, and left-join queries that
 * find ihead rows pointing at missing rows in cware, sname, dmsproj or dmcont. DoCheckRule gates
 * each group by rule type, and the cancel flag on HealthCheckerFeedback.Result is tested before
 * each row of the main scan and before each duplicate or orphan query.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region BEGIN SUBROUTINES

        #region [ihead]
        /// <summary>
        /// Runs every ihead check in a fixed order: field values, then duplicates, then orphans.
        /// Each check is chosen from the column names the table really has, so a column missing
        /// from the table is skipped without any report. When the table does not exist at all, the
        /// method logs only the phase start and the phase end. The reader variable dt is opened and
        /// closed inside each block, so at most one of these readers is open at a time.
        /// </summary>
        private void ValidateTable_ihead()
        {
            //Start the table validation.
            HealthCheckerFeedback.LogPhaseStart("Table ihead", "ihead", "Headers");

            //Check that the table exists
            if (Database.DoesTableExist("ihead"))
            {
                // The single source for which checks run. The positions that GetArrayIndex takes
                // from this array are later passed to the reader as column ordinals under SELECT
                // *. The order of these names must therefore match the order of the columns the
                // reader returns, or IsDBNull and GetDateTime would look at the wrong column.
                string[] arrFieldNames = Database.GetAllFieldNames("ihead", "");
                // Despite its name, this list holds columns that exist and are to be test-read on
                // every row; a column is added when it is present and the NotNull rule is on. For
                // example, with all 21 listed columns present and NotNull enabled, the list holds
                // 21 names and each row costs 21 test reads. With NotNull disabled the list stays
                // empty and no read failure can stop a later range check.
                List<string> arrInvalidFields = new List<string>();

                //Check [ihead]

                //Check that the field exists [id]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("id")) arrInvalidFields.Add("id");
                //Check that the field exists [ih_sdis1]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_sdis1")) arrInvalidFields.Add("ih_sdis1");
                //Check that the field exists [ih_sdis2]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_sdis2")) arrInvalidFields.Add("ih_sdis2");
                //Check that the field exists [ih_odisc]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_odisc")) arrInvalidFields.Add("ih_odisc");
                //Check that the field exists [ih_exvat]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_exvat")) arrInvalidFields.Add("ih_exvat");
                //Check that the field exists [ih_vat]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_vat")) arrInvalidFields.Add("ih_vat");
                //Check that the field exists [ih_sdays1]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_sdays1")) arrInvalidFields.Add("ih_sdays1");
                //Check that the field exists [ih_sdays2]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_sdays2")) arrInvalidFields.Add("ih_sdays2");
                //Check that the field exists [ih_samnt1]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_samnt1")) arrInvalidFields.Add("ih_samnt1");
                //Check that the field exists [ih_samnt2]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_samnt2")) arrInvalidFields.Add("ih_samnt2");
                //Check that the field exists [ih_overval]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_overval")) arrInvalidFields.Add("ih_overval");
                //Check that the field exists [ih_priorty]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_priorty")) arrInvalidFields.Add("ih_priorty");
                //Check that the field exists [ih_dcontr]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_dcontr")) arrInvalidFields.Add("ih_dcontr");
                //Check that the field exists [ih_fcdec]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_fcdec")) arrInvalidFields.Add("ih_fcdec");
                //Check that the field exists [ih_fcrate]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_fcrate")) arrInvalidFields.Add("ih_fcrate");
                //Check that the field exists [ih_editx]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_editx")) arrInvalidFields.Add("ih_editx");
                //Check that the field exists [ih_edivn]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_edivn")) arrInvalidFields.Add("ih_edivn");
                //Check that the field exists [ih_contid]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_contid")) arrInvalidFields.Add("ih_contid");
                //Check that the field exists [ih_ownerid]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_ownerid")) arrInvalidFields.Add("ih_ownerid");
                //Check that the field exists [ih_origin]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_origin")) arrInvalidFields.Add("ih_origin");
                //Check that the field exists [ih_said]
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && arrFieldNames.Contains("ih_said")) arrInvalidFields.Add("ih_said");

                // Pairs each date column's position in arrFieldNames with its name, so the scan
                // can call IsDBNull and GetDateTime by ordinal. Fourteen date columns are
                // candidates, and each is added only when InvalidDates is enabled and the column
                // exists. When the rule is off, the list is empty and the date loop in the scan
                // does nothing.
                List<KeyValuePair<int, string>> arrInvalidDateFields = new List<KeyValuePair<int, string>>();

                //Check that the field exists [datecreated]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("datecreated")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                //Check that the field exists [datemodified]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("datemodified")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                //Check that the field exists [ih_date]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_date")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_date"), "ih_date"));
                //Check that the field exists [ih_prodate]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_prodate")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_prodate"), "ih_prodate"));
                //Check that the field exists [ih_quodate]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_quodate")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_quodate"), "ih_quodate"));
                //Check that the field exists [ih_credate]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_credate")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_credate"), "ih_credate"));
                //Check that the field exists [ih_invdate]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_invdate")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_invdate"), "ih_invdate"));
                //Check that the field exists [ih_deldate]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_deldate")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_deldate"), "ih_deldate"));
                //Check that the field exists [ih_orddate]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_orddate")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_orddate"), "ih_orddate"));
                //Check that the field exists [ih_due]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_due")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_due"), "ih_due"));
                //Check that the field exists [ih_scontr]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_scontr")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_scontr"), "ih_scontr"));
                //Check that the field exists [ih_econtr]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_econtr")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_econtr"), "ih_econtr"));
                //Check that the field exists [ih_taxpoin]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_taxpoin")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_taxpoin"), "ih_taxpoin"));
                //Check that the field exists [ih_validto]
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && arrFieldNames.Contains("ih_validto")) arrInvalidDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_validto"), "ih_validto"));

                // Unlike the two lists above, this one is not gated by DoCheckRule: each of the 27
                // candidate columns is added whenever it exists, and the rule checks happen later
                // inside the switch. The order of these additions sets the order in which a row's
                // checks run and its messages are logged, starting with id, datecreated,
                // datemodified and state.
                List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();

                //Check that the field exists [id]
                if (arrFieldNames.Contains("id")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id"), "id"));
                //Check that the field exists [datecreated]
                if (arrFieldNames.Contains("datecreated")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                //Check that the field exists [datemodified]
                if (arrFieldNames.Contains("datemodified")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                //Check that the field exists [state]
                if (arrFieldNames.Contains("state")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state"), "state"));
                //Check that the field exists [ih_doc]
                if (arrFieldNames.Contains("ih_doc")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_doc"), "ih_doc"));
                //Check that the field exists [ih_account]
                if (arrFieldNames.Contains("ih_account")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_account"), "ih_account"));
                //Check that the field exists [ih_ignore]
                if (arrFieldNames.Contains("ih_ignore")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_ignore"), "ih_ignore"));
                //Check that the field exists [ih_sdis1]
                if (arrFieldNames.Contains("ih_sdis1")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_sdis1"), "ih_sdis1"));
                //Check that the field exists [ih_sdis2]
                if (arrFieldNames.Contains("ih_sdis2")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_sdis2"), "ih_sdis2"));
                //Check that the field exists [ih_odisc]
                if (arrFieldNames.Contains("ih_odisc")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_odisc"), "ih_odisc"));
                //Check that the field exists [ih_exvat]
                if (arrFieldNames.Contains("ih_exvat")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_exvat"), "ih_exvat"));
                //Check that the field exists [ih_vat]
                if (arrFieldNames.Contains("ih_vat")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_vat"), "ih_vat"));
                //Check that the field exists [ih_sdays1]
                if (arrFieldNames.Contains("ih_sdays1")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_sdays1"), "ih_sdays1"));
                //Check that the field exists [ih_sdays2]
                if (arrFieldNames.Contains("ih_sdays2")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_sdays2"), "ih_sdays2"));
                //Check that the field exists [ih_samnt1]
                if (arrFieldNames.Contains("ih_samnt1")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_samnt1"), "ih_samnt1"));
                //Check that the field exists [ih_samnt2]
                if (arrFieldNames.Contains("ih_samnt2")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_samnt2"), "ih_samnt2"));
                //Check that the field exists [ih_overval]
                if (arrFieldNames.Contains("ih_overval")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_overval"), "ih_overval"));
                //Check that the field exists [ih_docstat]
                if (arrFieldNames.Contains("ih_docstat")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_docstat"), "ih_docstat"));
                //Check that the field exists [ih_priorty]
                if (arrFieldNames.Contains("ih_priorty")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_priorty"), "ih_priorty"));
                //Check that the field exists [ih_prtstat]
                if (arrFieldNames.Contains("ih_prtstat")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_prtstat"), "ih_prtstat"));
                //Check that the field exists [ih_dcontr]
                if (arrFieldNames.Contains("ih_dcontr")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_dcontr"), "ih_dcontr"));
                //Check that the field exists [ih_fcdec]
                if (arrFieldNames.Contains("ih_fcdec")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_fcdec"), "ih_fcdec"));
                //Check that the field exists [ih_fcrate]
                if (arrFieldNames.Contains("ih_fcrate")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_fcrate"), "ih_fcrate"));
                //Check that the field exists [ih_editx]
                if (arrFieldNames.Contains("ih_editx")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_editx"), "ih_editx"));
                //Check that the field exists [ih_edivn]
                if (arrFieldNames.Contains("ih_edivn")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_edivn"), "ih_edivn"));
                //Check that the field exists [ih_origin]
                if (arrFieldNames.Contains("ih_origin")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_origin"), "ih_origin"));
                //Check that the field exists [ih_said]
                if (arrFieldNames.Contains("ih_said")) requiredFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ih_said"), "ih_said"));


                // Because requiredFields ignores the rule settings, the full-table scan runs
                // whenever the table has any one of those 27 columns, even if every rule is
                // disabled. It is skipped only when all three lists are empty, for example on an
                // ihead table that has none of the listed columns.
                if (arrInvalidFields.Count > 0 || arrInvalidDateFields.Count > 0 || requiredFields.Count > 0 )
                {
                    //Start the field validation.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Opens a timing entry under this key. The matching LogEndTime below runs even
                    // when the reader comes back null or the scan is cancelled, so the timing
                    // entry is always closed.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,Summary,Invalid values");
                    // SELECT * returns every column, which keeps the ordinals taken from
                    // arrFieldNames meaningful and lets the log calls read identifying columns
                    // such as ih_doc from the current row. The reader is forward-only, so each row
                    // is seen exactly once and all per-row checks must be done before the next
                    // Read.
                    SqlDataReader dt = Database.GetDataReader("SELECT * FROM [ihead]", "ihead", "");
                    // When no reader is returned, no row is checked and no message is logged for
                    // the values, but the timing entry is still closed after this block.
                    if (dt != null)
                    {
                        // Counts test reads of single fields, not rows, across the whole scan.
                        // Every 100000 reads it triggers a batch progress message and starts again
                        // at zero.
                        int batchProgressCounter = 0;
                        // Shared by all value checks in the scan. It starts true and is set to
                        // false after the first issue is logged, so only the first logged issue of
                        // the scan passes true to the feedback call. The date checks pass true on
                        // their own and never clear it.
                        bool isFirstError = true;
                        // The number of completed 100000-read batches. It is shown in the progress
                        // message, so the first message says batch 1, the next batch 2, and so on.
                        int batchCounter = 0;
                        // Receives the string form of each test read, and each read overwrites the
                        // last. The read matters because ToString makes the provider convert the
                        // stored value, which is where a bad value raises its exception.
                        string sFieldName = string.Empty;

                        // The cancel flag is tested before Read, so a cancel stops the scan
                        // between rows and never in the middle of one. After the loop the reader
                        // is still closed below, whether it ended by cancel or by running out of
                        // rows.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dt.Read())
                        {
                            // Built fresh for every row, so a read failure in one row blocks that
                            // column's value checks only for the same row. For example, a bad
                            // ih_vat in row 10 does not skip the ih_vat range check in row 11.
                            List<string> invalidFieldNames = new List<string>();

                            // Test-reads each listed column in the current row before any rule
                            // check runs. A value that cannot be converted is reported here, and
                            // in the InvalidOperationException case it is kept away from the later
                            // checks for this row.
                            foreach (string item in arrInvalidFields)
                            {
                                //Attempt to read the field value as a string. If this fails, the field value
                                //is invalid and therefore not safe to read. The user must be notified and the
                                //public field name will be added to the collection of invalid fields. This
                                //prevents the checking for invalid blank fields, if there is a problem checking
                                //for invalid field values.
                                try { sFieldName = dt[item].ToString(); }
                                catch (InvalidOperationException invalidOp)
                                {
                                    // The exception text is matched by its opening words. When it
                                    // starts with the decimal wording, the log shows the plain
                                    // explanation that the stored value is too large; any other
                                    // InvalidOperationException is logged with its raw message
                                    // appended. Both messages name ih_doc with the label Document
                                    // Number as the column that identifies the row.
                                    if (invalidOp.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Cannot read value from 'ihead." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ih_doc", "Document Number", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Cannot read value from 'ihead." + item + "'. Reason: " + invalidOp.Message + ".", "ih_doc", "Document Number", isFirstError);
                                    // Only this catch adds the column to the row's failed list.
                                    // The required-field loop checks that list and skips the
                                    // column, so a value that failed to convert is never passed to
                                    // GetDecimalSafe or to the range checks in this row. For
                                    // example, an ih_exvat too large to read gives one error here
                                    // and no min or max message.
                                    invalidFieldNames.Add(item);
                                    // Clears the first-error flag after the first logged issue, so
                                    // every later feedback call in this scan passes false.
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, but the
                                    // column is not added to invalidFieldNames. The value rules
                                    // for that column still run in this row, and they read the
                                    // same value again through the column's ordinal.
                                    HealthCheckerFeedback.LogTableError("ihead", dt, "Cannot read value from 'ihead." + item + "'. Reason: " + ex.Message + ".", "ih_doc", "Document Number", isFirstError);
                                    // Clears the flag in the same way as the
                                    // InvalidOperationException branch, so later issues pass
                                    // false.
                                    isFirstError = false;
                                }

                                // Incremented once per column read, so the batch rate depends on
                                // how many columns are test-read. With 21 columns, read 100000
                                // falls in row 4762 (4761 × 21 = 99981, plus 19), and that row
                                // produces the message for batch 1.
                                batchProgressCounter++;
                                // Compared for exact equality and then reset to zero, so the
                                // counter never grows past 100000. When arrInvalidFields is empty
                                // the counter never moves and no batch message appears, however
                                // many rows the table has.
                                if (batchProgressCounter == 100000)
                                {
                                    // Advanced only when a batch is complete, so the number shown
                                    // is the count of full 100000-read batches done so far.
                                    batchCounter++;
                                    // Uses the phase message channel, so progress on a long table
                                    // appears alongside the phase's other messages.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    // Starts the next batch from zero, which keeps the equality
                                    // test above true once for every 100000 reads.
                                    batchProgressCounter = 0;
                                }
                            }

                            // Runs on every row, even one whose columns failed the test read. Date
                            // columns are not in the test-read list, so they never appear in
                            // invalidFieldNames and nothing here checks it.
                            foreach (KeyValuePair<int, string> item in arrInvalidDateFields)
                            {
                                // A null date is skipped, and only the year is compared, so the
                                // cutoff falls on a year boundary. 31/12/1898 is flagged,
                                // 01/01/1899 is not, and 01/01/1900 passes with no message. The
                                // value is read a second time below, so the comparison and the
                                // message show the same date.
                                if (!dt.IsDBNull(item.Key) && dt.GetDateTime(item.Key).Year < 1899)
                                {
                                    // Read again by ordinal for the message, and shown in
                                    // dd/MM/yyyy form whatever the machine's date format.
                                    DateTime dateValue = dt.GetDateTime(item.Key);
                                    // Splits the flagged range at 1753. A year before 1753, such
                                    // as 01/06/1700, is logged as an error; 1753 to 1898, such as
                                    // 15/03/1850, is only a warning. These calls pass true as the
                                    // first-error flag and name id with the label Unique ID, not
                                    // ih_doc, as the row's identifying column.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Computed once per row before the required-field checks, which use it
                            // to choose warning or error for a blank key. It is true only when a
                            // state column exists and its string form is exactly "2". A null state
                            // gives an empty string and so counts as not posted.
                            bool isPostedRecord = arrFieldNames.Contains("state") && dt["state"].ToString() == "2";

                            // Applies the value rule for each column in requiredFields, in the
                            // order the list was built. A column whose test read failed with
                            // InvalidOperationException in this row is skipped entirely.
                            foreach (KeyValuePair<int, string> item in requiredFields)
                            {
                                //Handle blank required fields
                                if (!invalidFieldNames.Contains(item.Value))
                                {
                                    // Each case gates its checks on DoCheckRule, so a rule that is
                                    // off costs only the DoCheckRule call per field per row. Any
                                    // name without a case would simply pass through, and each of
                                    // the 27 names added to requiredFields has one.
                                    switch (item.Value)
                                    {
                                        // Counts id as blank when it is null, or when it is zero
                                        // outside a pre-migration check. For example, id 0 passes
                                        // during a pre-migration check but is reported at any
                                        // other time: as a warning on a posted record (state 2)
                                        // and as an error otherwise.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankKeyValue))
                                            {
                                                //This is a key field, so we want to check that the field value HAS been set
                                                if (dt.IsDBNull(item.Key) || (dt.GetInt32Safe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    //The field value is invalid
                                                    if (isPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.id' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.id' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    // From here on in the scan, feedback calls pass
                                                    // false as the first-error flag.
                                                    isFirstError = false;
                                                }
                                            }
                                            // Ends the id case, so no other rule applies to id in
                                            // the row scan. Duplicate ids are checked separately
                                            // after the scan.
                                            break;
                                        // Counts datecreated as blank when it is null or equal to
                                        // VariantBlankDate. The date-age loop has already looked
                                        // at this column, so a very old date can give one message
                                        // there and a blank message here if it also equals
                                        // VariantBlankDate.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankKeyValue))
                                            {
                                                //This is a key field, so we want to check that the field value HAS been set
                                                if (dt.IsDBNull(item.Key) || dt.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    //The field value is invalid
                                                    if (isPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.datecreated' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.datecreated' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    // Clears the shared flag after a blank datecreated
                                                    // is reported.
                                                    isFirstError = false;
                                                }
                                            }
                                            // Ends the datecreated case.
                                            break;
                                        // Same test as datecreated: null or VariantBlankDate
                                        // counts as blank, and a posted record gets a warning
                                        // instead of an error.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankKeyValue))
                                            {
                                                //This is a key field, so we want to check that the field value HAS been set
                                                if (dt.IsDBNull(item.Key) || dt.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    //The field value is invalid
                                                    if (isPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.datemodified' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.datemodified' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    // Clears the shared flag after a blank datemodified
                                                    // is reported.
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        // Counts state as blank when it is null or when
                                        // GetInt16Safe reads zero. isPostedRecord is true only
                                        // when state is "2", so a blank state always falls into
                                        // the error branch. For example, state 0 gives
                                        // isPostedRecord false and an error message.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankKeyValue))
                                            {
                                                //This is a key field, so we want to check that the field value HAS been set
                                                if (dt.IsDBNull(item.Key) || dt.GetInt16Safe(item.Key) == 0)
                                                {
                                                    //The field value is invalid
                                                    if (isPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.state' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.state' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    // Clears the shared flag after a blank state is
                                                    // reported.
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        // Counts ih_doc as blank when it is null or GetStringSafe
                                        // returns an empty string. ih_doc is also the column every
                                        // message names as Document Number, so a blank one leaves
                                        // the row's reported document reference empty.
                                        case "ih_doc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankKeyValue))
                                            {
                                                //This is a key field, so we want to check that the field value HAS been set
                                                if (dt.IsDBNull(item.Key) || dt.GetStringSafe(item.Key) == "")
                                                {
                                                    //The field value is invalid
                                                    if (isPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_doc' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_doc' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    // Clears the shared flag after a blank ih_doc is
                                                    // reported.
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        // Uses the same null-or-empty test as ih_doc. A non-empty
                                        // ih_account can still be reported by the sname orphan
                                        // query after the scan, when no matching sn_account
                                        // exists.
                                        case "ih_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankKeyValue))
                                            {
                                                //This is a key field, so we want to check that the field value HAS been set
                                                if (dt.IsDBNull(item.Key) || dt.GetStringSafe(item.Key) == "")
                                                {
                                                    //The field value is invalid
                                                    if (isPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_account' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_account' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    // Clears the shared flag after a blank ih_account is
                                                    // reported.
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        // A code-list check under InvalidValues, not a blank
                                        // check. A null value is skipped, and the empty string is
                                        // one of the accepted codes, so an empty ih_ignore is
                                        // never reported.
                                        case "ih_ignore":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            {
                                                //This is a known value field, so we want to check that the field value is known
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    // The code is compared exactly as GetStringSafe
                                                    // returns it. A value must match one of the listed
                                                    // strings character for character, so "a" is
                                                    // reported even though "A" is accepted.
                                                    string knownValue = dt.GetStringSafe(item.Key);
                                                    // Accepts the empty string and the nine single
                                                    // letters listed. For example, "X" fails all ten
                                                    // tests and is reported as a warning, and "M" passes
                                                    // the M test and logs nothing.
                                                    if (knownValue != "" && knownValue != "A" && knownValue != "D" && knownValue != "E" && knownValue != "H" && knownValue != "M" && knownValue != "N" && knownValue != "Q" && knownValue != "W" && knownValue != "Y")
                                                    {
                                                        //The field value is NOT known
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Unrecognized code '" + knownValue.ToKeyDisplayText() + "' in field 'ihead." + item.Value + "'. Recognized codes are '[Empty], A, D, E, H, M, N, Q, W, Y'", "ih_doc", "Document Number", isFirstError);
                                                        // Clears the shared flag after an unknown code is
                                                        // reported.
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Shows the range pattern used by the numeric cases. The
                                        // minimum and maximum are gated by separate rules, a null
                                        // or zero value is skipped, and the limits here are -9999
                                        // and 99999 with warnings only. For example, -12000 gives
                                        // the minimum warning, 150000 gives the maximum warning,
                                        // and 0 gives neither.
                                        case "ih_sdis1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    // This value appears in the message, while the
                                                    // comparison below is done by FieldValueIsLess on
                                                    // the column itself.
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    // The lower limit itself passes: -9999 is not less
                                                    // than -9999, so only -10000 and below are reported.
                                                    decimal minValueLimit = -9999;
                                                    // A zero value is skipped before the comparison.
                                                    // This matters only when the limit is above zero;
                                                    // with this negative limit a zero would pass anyway.
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_sdis1' value '" + minValue + "' is less than the expected minimum value '" + minValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        // Clears the shared flag after a value below the
                                                        // minimum is reported.
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            // Gated apart from the minimum check, so either side
                                            // can be turned off on its own. The value is read
                                            // again rather than reused.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    // Read separately from minValue because each rule
                                                    // block stands alone, and it supplies the number
                                                    // shown in the maximum message.
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    // The upper limit passes: 99999 is not greater than
                                                    // 99999, while 100000 is reported.
                                                    decimal maxValueLimit = 99999;
                                                    // Zero is skipped, as in the minimum check. A
                                                    // positive value is reported only when
                                                    // FieldValueIsGreater finds it above the limit.
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_sdis1' value '" + maxValue + "' is greater than the expected maximum value '" + maxValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        // Clears the shared flag after a value above the
                                                        // maximum is reported.
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            // Ends the ih_sdis1 case, so its two range checks are
                                            // the only rules applied to it.
                                            break;
                                        // Same limits and warning level as ih_sdis1: -9999 to
                                        // 99999, with zero and null skipped.
                                        case "ih_sdis2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -9999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_sdis2' value '" + minValue + "' is less than the expected minimum value '" + minValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 99999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_sdis2' value '" + maxValue + "' is greater than the expected maximum value '" + maxValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same -9999 to 99999 warning range as the two
                                        // sdis columns. For example, -10000.50 gives a minimum
                                        // warning.
                                        case "ih_odisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -9999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_odisc' value '" + minValue + "' is less than the expected minimum value '" + minValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 99999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_odisc' value '" + maxValue + "' is greater than the expected maximum value '" + maxValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // A much wider warning range: -99999999999 (eleven nines)
                                        // to 999999999999 (twelve nines). For example,
                                        // 1000000000000 is reported as above the maximum, and
                                        // -50000000000 passes.
                                        case "ih_exvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    // The lower limit has one digit fewer than the upper
                                                    // one, so the allowed range is not symmetrical
                                                    // around zero.
                                                    decimal minValueLimit = -99999999999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_exvat' value '" + minValue + "' is less than the expected minimum value '" + minValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    // Twelve nines: 999999999999 passes and
                                                    // 1000000000000 is reported.
                                                    decimal maxValueLimit = 999999999999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_exvat' value '" + maxValue + "' is greater than the expected maximum value '" + maxValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same wide warning range as ih_exvat: -99999999999 to
                                        // 999999999999.
                                        case "ih_vat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -99999999999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_vat' value '" + minValue + "' is less than the expected minimum value '" + minValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 999999999999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_vat' value '" + maxValue + "' is greater than the expected maximum value '" + maxValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // A small range whose breaches are logged as errors, not
                                        // warnings, with the "allowed" wording. For example, 120
                                        // is above 99 and gives an error, -10 is below -9 and
                                        // gives an error, and 0 is skipped.
                                        case "ih_sdays1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -9;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_sdays1' value '" + minValue + "' is less than the allowed minimum value '" + minValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 99;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_sdays1' value '" + maxValue + "' is greater than the allowed maximum value '" + maxValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same -9 to 99 error range as ih_sdays1.
                                        case "ih_sdays2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -9;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_sdays2' value '" + minValue + "' is less than the allowed minimum value '" + minValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 99;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_sdays2' value '" + maxValue + "' is greater than the allowed maximum value '" + maxValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Back to the wide warning range of ih_exvat: -99999999999
                                        // to 999999999999.
                                        case "ih_samnt1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -99999999999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_samnt1' value '" + minValue + "' is less than the expected minimum value '" + minValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 999999999999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_samnt1' value '" + maxValue + "' is greater than the expected maximum value '" + maxValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same wide warning range as ih_samnt1.
                                        case "ih_samnt2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -99999999999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_samnt2' value '" + minValue + "' is less than the expected minimum value '" + minValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 999999999999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_samnt2' value '" + maxValue + "' is greater than the expected maximum value '" + maxValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same wide warning range as ih_samnt1, with null and zero
                                        // skipped.
                                        case "ih_overval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -99999999999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_overval' value '" + minValue + "' is less than the expected minimum value '" + minValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 999999999999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_overval' value '" + maxValue + "' is greater than the expected maximum value '" + maxValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The only column with both a code-list check and a blank
                                        // check. Because the empty string is not in its code list,
                                        // an empty ih_docstat gives an unknown-code warning first
                                        // and then a blank-value message when both rules are on. A
                                        // null value skips the code check but is still reported as
                                        // blank.
                                        case "ih_docstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            {
                                                //This is a known value field, so we want to check that the field value is known
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    // The code is compared exactly as returned, so a
                                                    // lower-case "u" counts as unknown.
                                                    string knownValue = dt.GetStringSafe(item.Key);
                                                    // Seven single-letter codes are accepted. The
                                                    // message lists them in alphabetical order, while
                                                    // the comparison here tests them in a different
                                                    // order.
                                                    if (knownValue != "U" && knownValue != "Q" && knownValue != "P" && knownValue != "O" && knownValue != "D" && knownValue != "I" && knownValue != "C")
                                                    {
                                                        //The field value is NOT known
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Unrecognized code '" + knownValue.ToKeyDisplayText() + "' in field 'ihead." + item.Value + "'. Recognized codes are 'C, D, I, O, P, Q, U'", "ih_doc", "Document Number", isFirstError);
                                                        // Clears the shared flag after an unknown ih_docstat
                                                        // code is reported.
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            // Runs after the code check and reads the column
                                            // again, so the two messages for one empty value come
                                            // out in a fixed order: the unknown-code warning
                                            // first, then the blank message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankKeyValue))
                                            {
                                                //This is a key field, so we want to check that the field value HAS been set
                                                if (dt.IsDBNull(item.Key) || dt.GetStringSafe(item.Key) == "")
                                                {
                                                    //The field value is invalid
                                                    if (isPostedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_docstat' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_docstat' value is empty but should have a value", "ih_doc", "Document Number", isFirstError);
                                                    // Clears the shared flag after a blank ih_docstat is
                                                    // reported.
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        // An error range of 0 to 9. With a minimum of 0 and zero
                                        // skipped, only negative values can fail the minimum. For
                                        // example, -1 gives the minimum error, 10 gives the
                                        // maximum error, and 5 passes.
                                        case "ih_priorty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    // With a lower limit of zero, skipping zero makes no
                                                    // difference, since 0 is not less than 0.
                                                    decimal minValueLimit = 0;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_priorty' value '" + minValue + "' is less than the allowed minimum value '" + minValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 9;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_priorty' value '" + maxValue + "' is greater than the allowed maximum value '" + maxValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // A code-list check only, with no blank check. A null
                                        // value is skipped, but an empty string is not in the list
                                        // and is reported as an unknown code.
                                        case "ih_prtstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            {
                                                //This is a known value field, so we want to check that the field value is known
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    string knownValue = dt.GetStringSafe(item.Key);
                                                    // Accepts only E, N and P, matched exactly. For
                                                    // example, "X" or "" gives a warning.
                                                    if (knownValue != "E" && knownValue != "N" && knownValue != "P")
                                                    {
                                                        //The field value is NOT known
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Unrecognized code '" + knownValue.ToKeyDisplayText() + "' in field 'ihead." + item.Value + "'. Recognized codes are 'E, N, P'", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // An error range of -99 to 999. For example, 1000 is above
                                        // the maximum and -100 is below the minimum; both give
                                        // errors, and 0 is skipped.
                                        case "ih_dcontr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -99;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_dcontr' value '" + minValue + "' is less than the allowed minimum value '" + minValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_dcontr' value '" + maxValue + "' is greater than the allowed maximum value '" + maxValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // An error range of 0 to 9, like ih_priorty. Only negative
                                        // values can fail the minimum, and 10 or more fails the
                                        // maximum.
                                        case "ih_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = 0;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_fcdec' value '" + minValue + "' is less than the allowed minimum value '" + minValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 9;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_fcdec' value '" + maxValue + "' is greater than the allowed maximum value '" + maxValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // A warning range of -9999999999 (ten nines) to
                                        // 99999999999 (eleven nines). For example, 100000000000 is
                                        // reported and 12.5 passes.
                                        case "ih_fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -9999999999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_fcrate' value '" + minValue + "' is less than the expected minimum value '" + minValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 99999999999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Field 'ihead.ih_fcrate' value '" + maxValue + "' is greater than the expected maximum value '" + maxValueLimit + "' for this field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // An error range of -999999999 (nine nines) to 9999999999
                                        // (ten nines). For example, -1000000000 gives the minimum
                                        // error.
                                        case "ih_editx":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -999999999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_editx' value '" + minValue + "' is less than the allowed minimum value '" + minValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 9999999999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_editx' value '" + maxValue + "' is greater than the allowed maximum value '" + maxValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // An error range of -9 to 99, like the sdays columns.
                                        case "ih_edivn":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -9;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_edivn' value '" + minValue + "' is less than the allowed minimum value '" + minValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 99;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_edivn' value '" + maxValue + "' is greater than the allowed maximum value '" + maxValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Three checks in a row: a code list of 0 to 5 under
                                        // InvalidValues, then an error range of -9 to 99. For
                                        // example, 7 gives only the unknown-code warning, 150
                                        // gives that warning and the maximum error, and -3 gives
                                        // the warning but no minimum error, since -3 is not below
                                        // -9.
                                        case "ih_origin":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            {
                                                //This is a known value field, so we want to check that the field value is known
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    // Read as a decimal and compared with whole numbers,
                                                    // so a value such as 2.5 matches none of the codes
                                                    // and is reported.
                                                    decimal knownValue = dt.GetDecimalSafe(item.Key);
                                                    // Zero is an accepted code here, unlike the range
                                                    // checks that follow, which skip zero before
                                                    // comparing.
                                                    if (knownValue != 0 && knownValue != 1 && knownValue != 2 && knownValue != 3 && knownValue != 4 && knownValue != 5)
                                                    {
                                                        //The field value is NOT known
                                                        HealthCheckerFeedback.LogTableWarning("ihead", dt, "Unrecognized code '" + knownValue.ToKeyDisplayText() + "' in field 'ihead." + item.Value + "'. Recognized codes are '0, 1, 2, 3, 4, 5'", "ih_doc", "Document Number", isFirstError);
                                                        // Clears the shared flag after an unknown ih_origin
                                                        // code is reported.
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -9;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_origin' value '" + minValue + "' is less than the allowed minimum value '" + minValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 99;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_origin' value '" + maxValue + "' is greater than the allowed maximum value '" + maxValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // An error range of -999999999 to 9999999999, the same as
                                        // ih_editx. For example, 10000000000 gives the maximum
                                        // error and 0 is skipped.
                                        case "ih_said":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal minValue = dt.GetDecimalSafe(item.Key);
                                                    decimal minValueLimit = -999999999;
                                                    if (minValue != decimal.Zero && dt.FieldValueIsLess<decimal>(item.Key, minValueLimit))
                                                    {
                                                        //Value is less than the minimum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_said' value '" + minValue + "' is less than the allowed minimum value '" + minValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                //This is a measured number, so we want to ignore Zero values
                                                if (!dt.IsDBNull(item.Key))
                                                {
                                                    decimal maxValue = dt.GetDecimalSafe(item.Key);
                                                    decimal maxValueLimit = 9999999999;
                                                    if (maxValue != decimal.Zero && dt.FieldValueIsGreater<decimal>(item.Key, maxValueLimit))
                                                    {
                                                        //Value is greater than the maximum allowed value for this field
                                                        HealthCheckerFeedback.LogTableError("ihead", dt, "Field 'ihead.ih_said' value '" + maxValue + "' is greater than the allowed maximum value '" + maxValueLimit + "' that should be stored in the database field", "ih_doc", "Document Number", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closes the reader after the last row, or after a cancel stops the loop.
                        // This happens before the duplicate and orphan blocks open their own
                        // readers.
                        dt.Close(); dt = null;
                    }

                    // Closes the timing entry opened before the scan. It runs even when the reader
                    // was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,Summary,Invalid values");
                }

                // Runs whether or not the value scan ran, since it depends only on the Duplicates
                // rule. Each query groups the whole table and returns one row per repeated value,
                // not one row per duplicated record.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    //Start the field validation.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,Summary,Duplicates");

                    //Check for duplicates [ih_doc]
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFieldNames.Contains("ih_doc"))
                    {
                      //Start the field validation.
                      HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                      // Each returned row holds one ih_doc value that occurs more than once,
                      // together with its count. For example, three rows with ih_doc "A1" give one
                      // result row and one error, not three.
                      SqlDataReader dt = Database.GetDataReader("SELECT [ih_doc], count(*) FROM [ihead] GROUP BY [ih_doc] HAVING count(*) > 1", "ihead", "");
                      if (dt != null)
                      {
                        // Counts result rows in this query, so the first-error flag is true for
                        // the first duplicate and then again for every 100000th one.
                        int batchProgressCounter = 0;
                        // This loop does not test the cancel flag, so once the query has started,
                        // every duplicate group is reported.
                        while (dt.Read())
                        {
                            // GetExpression reads ih_doc from the grouped row, and ih_doc with the
                            // label Document Number is passed as the identifying column. The
                            // grouped row has ih_doc and an unnamed count column, so the log call
                            // sees only those two.
                            HealthCheckerFeedback.LogTableError("ihead", dt, "Duplicate values '" + dt.GetExpression("ih_doc") + "' found in 'ih_doc'. This should be unique.", "ih_doc", "Document Number", (batchProgressCounter == 0));

                            // After the increment the counter is never zero on the next pass, so
                            // only row 1, row 100001 and so on pass true.
                            batchProgressCounter++;
                            // Resetting at 100000 makes the next row's test see zero again, giving
                            // a true flag once for every 100000 rows.
                            if (batchProgressCounter == 100000) batchProgressCounter = 0;
                        }
                        // Closes the reader before the id query opens another one.
                        dt.Close(); dt = null;
                      }
                    }

                    //Check for duplicates [id]
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && arrFieldNames.Contains("id"))
                    {
                      //Start the field validation.
                      HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                      // Skipped during a pre-migration check, which matches the scan treating id 0
                      // as allowed in that mode. Otherwise each id that occurs more than once
                      // gives one error.
                      SqlDataReader dt = Database.GetDataReader("SELECT [id], count(*) FROM [ihead] GROUP BY [id] HAVING count(*) > 1", "ihead", "");
                      if (dt != null)
                      {
                        // A counter local to this query, so the first-error flag for id duplicates
                        // starts true again whatever happened in the ih_doc query.
                        int batchProgressCounter = 0;
                        while (dt.Read())
                        {
                            // Names id with the label Id as the identifying column, since the
                            // grouped row has no ih_doc to show.
                            HealthCheckerFeedback.LogTableError("ihead", dt, "Duplicate values '" + dt.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (batchProgressCounter == 0));

                            batchProgressCounter++;
                            if (batchProgressCounter == 100000) batchProgressCounter = 0;
                        }
                        // Closes the id reader before the duplicates timing entry is closed.
                        dt.Close(); dt = null;
                      }
                    }

                    // Closes the duplicates timing entry. It runs even when both queries were
                    // skipped, for example on cancel.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,Summary,Duplicates");
                }

                // Each orphan check needs its referencing columns in ihead and the key column in
                // the parent table. The parent's field names are fetched only after the ihead side
                // is confirmed, and each check has its own timing key.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphans) )
                { 
                    //Check for orphans [cware]
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFieldNames.Contains("ih_loc"))
                    {
                     //Start the field validation.
                     HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,cware,Orphans");
                     // One phase message per orphan check, so a run with all four checks shows
                     // this text four times.
                     HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                     // Looks up the parent table's field names. When cw_code is not among them the
                     // join is never run, but the timing for this check is still closed.
                     string[] arrTargetFieldNames = Database.GetAllFieldNames("cware", "ihead");
                      if (arrTargetFieldNames.Contains("cw_code"))
                      {
                        // A left outer join that keeps ihead rows with no cware match, found where
                        // parent.cw_code is null. A blank ih_loc is excluded, so an empty location
                        // is not reported. child.* returns the full ihead row, so the log call can
                        // read ih_doc and ih_loc from it.
                        SqlDataReader dt = Database.GetDataReader("SELECT child.* FROM [ihead] child LEFT OUTER JOIN [cware] parent on child.[ih_loc] = parent.[cw_code] where parent.[cw_code] is null and (child.[ih_loc] <> '') ", "ihead", "");
                        if (dt != null)
                        {
                            // A counter local to this query, so the first orphan in cware starts
                            // with a true first-error flag.
                            int batchProgressCounter = 0;
                            while (dt.Read())
                            {
                                // ToKeyDisplayText formats the missing key for the message, and
                                // the row is still identified by its ih_doc.
                                HealthCheckerFeedback.LogTableError("ihead", dt, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + dt["ih_loc"].ToKeyDisplayText() + "'", "ih_doc", "Document Number", (batchProgressCounter == 0));

                                // Same cycle as the duplicate loops: the flag is true for the
                                // first result and then again for every 100000th result.
                                batchProgressCounter++;
                                if (batchProgressCounter == 100000) batchProgressCounter = 0;
                            }
                            // Closes the cware reader before the next orphan check opens its own.
                            dt.Close(); dt = null;
                        }
                      }
                        // Closes this check's timing entry, also when cw_code was missing and no
                        // query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,cware,Orphans");
                    }

                    //Check for orphans [sname]
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFieldNames.Contains("ih_account") && arrFieldNames.Contains("ih_prospec"))
                    {
                     //Start the field validation.
                     HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,sname,Orphans");
                     // Shown before the sname lookup, even when the query is then skipped.
                     HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                     // The second argument names ihead as the table that references sname, as in
                     // the other orphan lookups.
                     string[] arrTargetFieldNames = Database.GetAllFieldNames("sname", "ihead");
                      // Needs sn_account in sname; ih_prospec is matched against a literal in the
                      // join, not against a parent column.
                      if (arrTargetFieldNames.Contains("sn_account"))
                      {
                        // Only rows with ih_prospec equal to 0 and a non-empty ih_account can be
                        // reported. For example, account "ACC1" with prospec 0 and no matching
                        // sn_account is reported; the same account with prospec 1 is filtered out
                        // by the where clause and never reported.
                        SqlDataReader dt = Database.GetDataReader("SELECT child.* FROM [ihead] child LEFT OUTER JOIN [sname] parent on child.[ih_account] = parent.[sn_account] and child.[ih_prospec] = (0) where parent.[sn_account] is null and (child.[ih_account] <> '') and (child.[ih_prospec] = (0))", "ihead", "");
                        if (dt != null)
                        {
                            int batchProgressCounter = 0;
                            while (dt.Read())
                            {
                                // Shows the key as account and prospec joined by "|". Because of
                                // the filter, the second part always shows ih_prospec = 0 in
                                // whatever form ToKeyDisplayText gives it.
                                HealthCheckerFeedback.LogTableError("ihead", dt, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + dt["ih_account"].ToKeyDisplayText() + "|" + dt["ih_prospec"].ToKeyDisplayText() + "'", "ih_doc", "Document Number", (batchProgressCounter == 0));

                                batchProgressCounter++;
                                if (batchProgressCounter == 100000) batchProgressCounter = 0;
                            }
                            // Closes the sname reader before the dmsproj check starts.
                            dt.Close(); dt = null;
                        }
                      }
                        // Closes the sname timing entry, which also runs when sn_account was
                        // missing.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,sname,Orphans");
                    }

                    //Check for orphans [dmsproj]
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFieldNames.Contains("ih_sprojid"))
                    {
                     //Start the field validation.
                     HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,dmsproj,Orphans");
                     HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                     // Fetches the dmsproj field names. The join runs only when projcode is among
                     // them.
                     string[] arrTargetFieldNames = Database.GetAllFieldNames("dmsproj", "ihead");
                      if (arrTargetFieldNames.Contains("projcode"))
                      {
                        // A blank ih_sprojid is excluded, so only non-empty project references
                        // with no matching projcode are returned.
                        SqlDataReader dt = Database.GetDataReader("SELECT child.* FROM [ihead] child LEFT OUTER JOIN [dmsproj] parent on child.[ih_sprojid] = parent.[projcode] where parent.[projcode] is null and (child.[ih_sprojid] <> '') ", "ihead", "");
                        if (dt != null)
                        {
                            int batchProgressCounter = 0;
                            while (dt.Read())
                            {
                                // The message shows the ih_sprojid that has no parent, and the row
                                // is identified by its ih_doc.
                                HealthCheckerFeedback.LogTableError("ihead", dt, "Referential integrity issue. No matching record can be found in 'dmsproj' for foreign key '" + dt["ih_sprojid"].ToKeyDisplayText() + "'", "ih_doc", "Document Number", (batchProgressCounter == 0));

                                batchProgressCounter++;
                                if (batchProgressCounter == 100000) batchProgressCounter = 0;
                            }
                            // Closes the dmsproj reader before the dmcont check starts.
                            dt.Close(); dt = null;
                        }
                      }
                        // Closes the dmsproj timing entry.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,dmsproj,Orphans");
                    }

                    //Check for orphans [dmcont]
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFieldNames.Contains("ih_contid"))
                    {
                     //Start the field validation.
                     HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,dmcont,Orphans");
                     HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                     // The dmcont lookup runs only when ih_contid exists in ihead. ih_contid is
                     // also test-read in the main scan, but no value rule applies to it there.
                     string[] arrTargetFieldNames = Database.GetAllFieldNames("dmcont", "ihead");
                      if (arrTargetFieldNames.Contains("contid"))
                      {
                        // Here the reference is numeric: an ih_contid of 0 means no contact and is
                        // excluded. For example, 0 is never reported, and 42 is reported when no
                        // dmcont row has contid 42.
                        SqlDataReader dt = Database.GetDataReader("SELECT child.* FROM [ihead] child LEFT OUTER JOIN [dmcont] parent on child.[ih_contid] = parent.[contid] where parent.[contid] is null and (child.[ih_contid] <> (0)) ", "ihead", "");
                        if (dt != null)
                        {
                            int batchProgressCounter = 0;
                            while (dt.Read())
                            {
                                // The message shows the missing ih_contid, and the row is
                                // identified by its ih_doc.
                                HealthCheckerFeedback.LogTableError("ihead", dt, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + dt["ih_contid"].ToKeyDisplayText() + "'", "ih_doc", "Document Number", (batchProgressCounter == 0));

                                batchProgressCounter++;
                                if (batchProgressCounter == 100000) batchProgressCounter = 0;
                            }
                            // Closes the last orphan reader.
                            dt.Close(); dt = null;
                        }
                      }
                        // Closes the dmcont timing entry.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,dmcont,Orphans");
                    }

                    // Logs the end of the overall orphan timing under its own key, once, after all
                    // four checks. The per-check keys each have their own start and end above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,Orphans");
                }
            }
            // Sits outside the table-exists test, so the phase opened at the top of the method is
            // always ended, including when ihead is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
        #endregion
    }
}
