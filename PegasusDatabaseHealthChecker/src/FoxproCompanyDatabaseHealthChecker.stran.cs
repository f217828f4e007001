/*
 * Checks the stran table for unreadable numbers, very old dates, empty required values, unknown
 * codes, out-of-range numbers, duplicate ids and orphaned foreign keys. Every finding is written
 * through HealthCheckerFeedback as an error or a warning. The method first reads stran's column
 * names and builds three lists from them. One pass over a reader then applies all per-row checks,
 * and a per-row list carries probe failures forward so those columns are not read again. Grouped
 * and left-joined queries follow, each gated by DoCheckRule and the shared cancellation flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the stran stages in a fixed order: list building, the row scan, duplicates, then
        /// orphans. It returns nothing, so its only output is feedback entries. The cancellation
        /// flag on HealthCheckerFeedback.Result is checked between rows and before each later
        /// stage, which lets a caller stop the work part way. Database is used as given; this
        /// method opens no connection.
        /// </summary>
        private void ValidateTable_stran()
        {
            // The phase opened here is closed by LogPhaseEnd at the very bottom, which sits
            // outside the table-exists test. A missing table therefore still yields a balanced,
            // empty phase in the feedback.
            HealthCheckerFeedback.LogPhaseStart("Table stran", "stran", "Transactions");
            // When stran is absent, every list, scan and query below is skipped, and this method
            // logs nothing about the missing table itself.
            if (Database.DoesTableExist("stran"))
            {
                // The column names drive everything after this. A column is only checked if it
                // appears here, so a table lacking, for example, st_euro skips that column's probe
                // and rules instead of failing on a missing column. A name's position in this
                // array is also used to compute reader ordinals in the date and required lists.
                string[] stranFields = Database.GetAllFieldNames("stran", "");
                // Holds names only, with no ordinals, because the probe loop reads each column by
                // name. Its entries' positions in the reader therefore never matter.
                List<string> stranNumericFields = new List<string>();
                // Form a list of numeric fields that should be checked for bad values
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("id")) stranNumericFields.Add("id");
                // Every line in this block repeats the same two gates, and the first gate asks
                // DoCheckRule again for each column. When that call returns false, the probe list
                // stays empty and the probe loop does nothing on every row. The Contains test
                // keeps absent columns out. The order of the Add calls sets the probe order within
                // a row, which decides which failure is logged first and so receives the true
                // first-row flag.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_trvalue")) stranNumericFields.Add("st_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_vatval")) stranNumericFields.Add("st_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_trbal")) stranNumericFields.Add("st_trbal");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_payflag")) stranNumericFields.Add("st_payflag");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_set1day")) stranNumericFields.Add("st_set1day");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_set1")) stranNumericFields.Add("st_set1");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_set2day")) stranNumericFields.Add("st_set2day");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_set2")) stranNumericFields.Add("st_set2");
                // st_fcrate, st_fcdec and the other st_fc columns are probed here and also have
                // range cases below. A probe failure on one of them therefore suppresses its range
                // checks for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_fcrate")) stranNumericFields.Add("st_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_fcdec")) stranNumericFields.Add("st_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_fcval")) stranNumericFields.Add("st_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_fcbal")) stranNumericFields.Add("st_fcbal");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_editx")) stranNumericFields.Add("st_editx");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_edivn")) stranNumericFields.Add("st_edivn");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_advallc")) stranNumericFields.Add("st_advallc");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_fadval")) stranNumericFields.Add("st_fadval");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_euro")) stranNumericFields.Add("st_euro");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_payadvl")) stranNumericFields.Add("st_payadvl");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_gateid")) stranNumericFields.Add("st_gateid");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_gatetr")) stranNumericFields.Add("st_gatetr");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_adjsv")) stranNumericFields.Add("st_adjsv");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("st_fcvat")) stranNumericFields.Add("st_fcvat");
                // jxservid is probed for readability but has no entry in the required list and no
                // case in the switch, so the probe is its only check. With all 24 columns in this
                // block present and the rule on, each row makes 24 probe reads.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldIsAllowedToBeNegative)) if (stranFields.Contains("jxservid")) stranNumericFields.Add("jxservid");

                // Form a list of date fields that should be checked for old dates
                List<KeyValuePair<int, string>> stranDateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with a column name. The ordinal is the
                // column's index in stranFields plus one, because the scan query puts RecNo()
                // first, ahead of *. For example, if datecreated were the third name (index 2), it
                // would be read at ordinal 3. This arithmetic holds only while GetAllFieldNames
                // returns names in the same order that * expands to.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates))            
                    if (stranFields.Contains("datecreated")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("datemodified")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_trdate")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_trdate") + 1, "st_trdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_crdate")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_crdate") + 1, "st_crdate"));
                // st_payday and st_dueday get only this old-date test; neither has an empty or
                // range case in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_payday")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_payday") + 1, "st_payday"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_dueday")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_dueday") + 1, "st_dueday"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_pedate")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_pedate") + 1, "st_pedate"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_extdate")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_extdate") + 1, "st_extdate"));
                // The order of entries sets the order of date messages within a row, since the
                // date loop walks this list front to back.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_lupdate")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_lupdate") + 1, "st_lupdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_rdate")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_rdate") + 1, "st_rdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_nlpdate")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_nlpdate") + 1, "st_nlpdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_lastrec")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_lastrec") + 1, "st_lastrec"));
                // At most thirteen date columns can be listed. The rule gate is asked per column,
                // so if DoCheckRule returns false here the list is empty and the date loop is
                // skipped for every row.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotContainOldDates)) 
                    if (stranFields.Contains("st_taxpoin")) stranDateFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_taxpoin") + 1, "st_taxpoin"));

                // Unlike the two lists above, this one has no rule gate: every existing column
                // named here is listed. The switch below asks each relevant rule itself. As a
                // result, this list is non-empty whenever any of these columns exist, and that
                // alone is enough to start the row scan.
                List<KeyValuePair<int, string>> stranRequiredFields = new List<KeyValuePair<int, string>>();
                // Uses the same ordinal arithmetic as the date list, the index in stranFields plus
                // one for the leading recno column. If stranFields contained a name twice, the
                // entry would take the first occurrence's ordinal, assuming GetArrayIndex returns
                // the first match.
                if (stranFields.Contains("id")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("id") + 1, "id"));
                if (stranFields.Contains("datecreated")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (stranFields.Contains("datemodified")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is listed so its empty check can run; separately, the posted-row flag
                // computed per row reads state by name rather than through this ordinal.
                if (stranFields.Contains("state")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("state") + 1, "state"));
                if (stranFields.Contains("st_account")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_account") + 1, "st_account"));
                if (stranFields.Contains("st_trdate")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_trdate") + 1, "st_trdate"));
                if (stranFields.Contains("st_trref")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_trref") + 1, "st_trref"));
                if (stranFields.Contains("st_trtype")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_trtype") + 1, "st_trtype"));
                if (stranFields.Contains("st_trvalue")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_trvalue") + 1, "st_trvalue"));
                if (stranFields.Contains("st_vatval")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_vatval") + 1, "st_vatval"));
                if (stranFields.Contains("st_trbal")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_trbal") + 1, "st_trbal"));
                // state, st_account, st_trref, st_trtype, st_paid and st_advance appear here but
                // not in the probe list. They can never enter invalidFields, so their switch cases
                // always run when their rules are on.
                if (stranFields.Contains("st_paid")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_paid") + 1, "st_paid"));
                if (stranFields.Contains("st_advance")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_advance") + 1, "st_advance"));
                if (stranFields.Contains("st_payflag")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_payflag") + 1, "st_payflag"));
                if (stranFields.Contains("st_set1day")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_set1day") + 1, "st_set1day"));
                if (stranFields.Contains("st_set1")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_set1") + 1, "st_set1"));
                if (stranFields.Contains("st_set2day")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_set2day") + 1, "st_set2day"));
                if (stranFields.Contains("st_set2")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_set2") + 1, "st_set2"));
                if (stranFields.Contains("st_fcrate")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_fcrate") + 1, "st_fcrate"));
                if (stranFields.Contains("st_fcdec")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_fcdec") + 1, "st_fcdec"));
                if (stranFields.Contains("st_fcval")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_fcval") + 1, "st_fcval"));
                if (stranFields.Contains("st_fcbal")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_fcbal") + 1, "st_fcbal"));
                if (stranFields.Contains("st_editx")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_editx") + 1, "st_editx"));
                if (stranFields.Contains("st_edivn")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_edivn") + 1, "st_edivn"));
                if (stranFields.Contains("st_advallc")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_advallc") + 1, "st_advallc"));
                if (stranFields.Contains("st_fadval")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_fadval") + 1, "st_fadval"));
                if (stranFields.Contains("st_euro")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_euro") + 1, "st_euro"));
                if (stranFields.Contains("st_payadvl")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_payadvl") + 1, "st_payadvl"));
                if (stranFields.Contains("st_gateid")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_gateid") + 1, "st_gateid"));
                if (stranFields.Contains("st_gatetr")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_gatetr") + 1, "st_gatetr"));
                if (stranFields.Contains("st_adjsv")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_adjsv") + 1, "st_adjsv"));
                // Entries are added in a fixed order, and the switch runs once per entry in list
                // order. This order therefore sets the order of rule messages within a row.
                if (stranFields.Contains("st_fcvat")) stranRequiredFields.Add(new KeyValuePair<int, string>(stranFields.GetArrayIndex("st_fcvat") + 1, "st_fcvat"));

                // The row scan is skipped only when all three lists are empty, which means the
                // table has none of the listed columns. The duplicate and orphan stages below run
                // either way, subject to their own gates.
                if (stranNumericFields.Count > 0 || stranDateFields.Count > 0 || stranRequiredFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key opened here is closed by the LogEndTime after the reader
                    // block. That call runs even when GetDataReader returns null, so the pair
                    // stays balanced.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.stran,Summary,Invalid values");
                    // RecNo() is selected first, as recno, ahead of the table's own columns; that
                    // leading column is why every stored ordinal adds one. Because * returns every
                    // column, the probes can read by name and the switch by ordinal from the same
                    // reader.
                    OleDbDataReader readStran = Database.GetDataReader("SELECT RecNo() as recno, * FROM stran", "stran", "");
                    // A null reader skips the whole scan; nothing is logged for it here apart from
                    // the timing pair around this block.
                    if (readStran != null)
                    {
                        // Counts individual probe reads, not rows, and is used only to pace the
                        // batch progress message.
                        int checkCount = 0;
                        // Starts true and is cleared after the first probe or rule finding that
                        // passes it. It is therefore true for at most one such call in the whole
                        // scan, not once per row. The date messages pass true literally and never
                        // clear it.
                        bool firstRow = true;
                        // Numbers the progress messages; it only increases, so the n-th batch
                        // message reports n.
                        int batchCounter = 0;
                        // Declared once outside the loops, so each probe assignment reuses the
                        // same local.
                        string readValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel takes effect only
                        // after the current row finishes all of its checks. The loop also ends
                        // normally when Read returns false after the last row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && readStran.Read())
                        {
                            // Created fresh for every row. A column whose probe fails on this row
                            // is skipped by the switch for this row only, and is checked normally
                            // on the next row.
                            List<string> invalidFields = new List<string>();

                            // Pick up and report all unreadable fields
                            foreach (string numericField in stranNumericFields)
                            {
                                // Reading a column by name and converting it to a string is the
                                // probe. The conversion forces the provider to produce the value,
                                // so an unreadable stored number surfaces as an exception here
                                // rather than later inside a range rule.
                                try
                                {
                                    // The string result is not inspected; only whether the read
                                    // throws matters.
                                    readValue = readStran[numericField].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // Matching on the start of the provider's message separates
                                    // the decimal-overflow case, which gets a message naming the
                                    // likely cause, from any other InvalidOperationException,
                                    // whose own text is passed through. If the provider words the
                                    // message differently, the generic branch below is taken
                                    // instead.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Cannot read value from 'stran." + numericField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Cannot read value from 'stran." + numericField + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", firstRow);

                                    // Only this InvalidOperationException path records the column
                                    // in invalidFields. The switch then leaves that column alone
                                    // for this row, so an unreadable value is reported once here
                                    // rather than failing again in a range check.
                                    invalidFields.Add(numericField);
                                    // Cleared after each probe failure so later findings in the
                                    // scan pass false.
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its own message, but the
                                    // column is not added to invalidFields. The switch below still
                                    // visits that column for this row.
                                    HealthCheckerFeedback.LogTableError("stran", readStran, "Cannot read value from 'stran." + numericField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstRow);
                                    firstRow = false;
                                }

                                // Counts every probe attempt, whether it succeeds or not. Example:
                                // with all 24 probe columns present, each row adds 24. After 4,166
                                // rows the count is 99,984, so the 16th probe of row 4,167 reaches
                                // 100,000 and triggers the first batch message.
                                checkCount++;
                                // Resetting to zero keeps the counter bounded. Each message
                                // therefore marks another 100,000 probe reads, not 100,000 rows.
                                if (checkCount == 100000) // Save time by only logging process after batch of 100,000
                                {
                                    batchCounter++;
                                    // Because the counter is reset and batchCounter is not,
                                    // messages read batch 1, batch 2 and so on.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    checkCount = 0;
                                }
                            }

                            // Pick up and report all bad date fields
                            foreach (KeyValuePair<int, string> dateField in stranDateFields)
                            { 
                                // Null dates are skipped before GetDateTime is called, since
                                // GetDateTime on a DBNull column throws. Only years 1898 and
                                // earlier go on to be classified; 1899 or later passes silently.
                                // The ordinal in Key comes from the date list's index-plus-one
                                // arithmetic.
                                if (!readStran.IsDBNull(dateField.Key) && readStran.GetDateTime(dateField.Key).Year < 1899) // Check for bad date
                                {
                                    // The value is read a second time for the finer year test and
                                    // for the message text.
                                    DateTime badDateValue = readStran.GetDateTime(dateField.Key);
                                    // Two bands apply: years before 1753 are errors, and 1753
                                    // through 1898 are warnings. For example, 1752 gives an error,
                                    // 1800 gives a warning, and 1899 gives nothing because it
                                    // never passed the test above. The '/' in the custom
                                    // dd/MM/yyyy pattern is replaced by the current culture's date
                                    // separator.
                                    if (badDateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Invalid date '" + badDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Suspect date '" + badDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row counts as posted here when the state column exists and its
                            // text is exactly "2". The Contains test comes first, so the by-name
                            // read never happens on a table without state, where the reader would
                            // throw. A null state converts to an empty string, giving false. The
                            // flag only changes empty-field findings from errors to warnings; code
                            // and range findings ignore it.
                            bool isPostedTransaction =
                                stranFields.Contains("state") && readStran["state"].ToString() == "2";

                            // Check required fields, permitted codes and value ranges
                            foreach (KeyValuePair<int, string> requiredField in stranRequiredFields)
                            {
                                // Skips a column whose probe threw an InvalidOperationException on
                                // this row, including its empty and code checks. A column that is
                                // not in the probe list, such as st_trref, can never be in
                                // invalidFields.
                                if (!invalidFields.Contains(requiredField.Value))
                                {
                                    // Has one case per listed column; a name without a case would
                                    // do nothing. Each case asks DoCheckRule for each of its
                                    // checks separately, so when one rule returns false only that
                                    // kind of finding disappears and the others still run.
                                    switch (requiredField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeEmpty))
                                            {
                                                // A null id and an id of zero both count as empty.
                                                // The IsDBNull test short-circuits, so
                                                // GetDecimalSafe is never reached for nulls.
                                                // Example: id 0 on a row whose state is "2" gives a
                                                // warning; the same id with state 1 or null gives an
                                                // error.
                                                if (readStran.IsDBNull(requiredField.Key) || readStran.GetDecimalSafe(requiredField.Key) == 0)
                                                {
                                                    // Every empty check in this switch uses the same
                                                    // split: posted rows get a warning and all other
                                                    // rows get an error.
                                                    if (isPostedTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Field 'stran.id' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Field 'stran.id' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    // Clearing the flag after an empty finding means
                                                    // later findings anywhere in the scan pass false.
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeEmpty))
                                            {
                                                // For a date, empty means null or exactly equal to
                                                // VariantBlankDate. Any other date, however close to
                                                // that value, counts as filled.
                                                if (readStran.IsDBNull(requiredField.Key) || readStran.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isPostedTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Field 'stran.datecreated' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Field 'stran.datecreated' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeEmpty))
                                            {
                                                // datemodified uses the same null-or-blank-date test
                                                // as datecreated and the same posted-or-not split
                                                // for severity.
                                                if (readStran.IsDBNull(requiredField.Key) || readStran.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isPostedTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Field 'stran.datemodified' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Field 'stran.datemodified' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeEmpty))
                                            {
                                                // For state, zero counts as empty as well as null. A
                                                // null state leaves the posted flag false, because
                                                // DBNull converts to an empty string, so that case
                                                // always takes the error branch.
                                                if (readStran.IsDBNull(requiredField.Key) || readStran.GetInt16Safe(requiredField.Key) == 0)
                                                {
                                                    if (isPostedTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Field 'stran.state' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Field 'stran.state' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "st_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeEmpty))
                                            {
                                                // Only null or an exact empty string from
                                                // GetStringSafe counts as empty; any other text,
                                                // even a single character, counts as filled.
                                                if (readStran.IsDBNull(requiredField.Key) || readStran.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (isPostedTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Field 'stran.st_account' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Field 'stran.st_account' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "st_trdate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeEmpty))
                                            {
                                                // st_trdate is also in the date list. The old-date
                                                // test above and this empty test are evaluated
                                                // independently for the same row.
                                                if (readStran.IsDBNull(requiredField.Key) || readStran.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (isPostedTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Field 'stran.st_trdate' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Field 'stran.st_trdate' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "st_trref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeEmpty))
                                            {
                                                // Uses the same null-or-empty-string test as
                                                // st_account.
                                                if (readStran.IsDBNull(requiredField.Key) || readStran.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (isPostedTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Field 'stran.st_trref' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Field 'stran.st_trref' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "st_trtype":
                                            // Seven one-letter codes are accepted, compared
                                            // case-sensitively, so 'i' is reported even though 'I'
                                            // is accepted. A null value skips this code check but
                                            // is caught by the empty check that follows.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustContainPermittedValues))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    string value = readStran.GetStringSafe(requiredField.Key);
                                                    // An empty string is not in the accepted set. ""
                                                    // therefore yields both an unrecognized-code warning
                                                    // here and an empty finding below, while null yields
                                                    // only the empty finding.
                                                    if (value != "I" && value != "C" && value != "A" && value != "R" && value != "D" && value != "F" && value != "B")
                                                    {
                                                        // The message lists the codes alphabetically, while
                                                        // the test above checks them in another order; both
                                                        // must be edited together when a code is added.
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'stran." + requiredField.Value + "'. Recognized codes are 'A, B, C, D, F, I, R'", "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeEmpty))
                                            {
                                                // Runs after the code check, so for one row the code
                                                // warning, if any, is logged before the empty
                                                // finding.
                                                if (readStran.IsDBNull(requiredField.Key) || readStran.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (isPostedTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Field 'stran.st_trtype' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, "Field 'stran.st_trtype' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "st_trvalue":
                                            // st_trvalue, st_vatval and st_trbal share identical
                                            // bounds, and all three report warnings worded as
                                            // expected limits rather than errors. The value != 0
                                            // guard skips zero before FieldValueIsLess is reached;
                                            // zero lies inside these bounds anyway.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    // The minimum has one nine fewer than the maximum:
                                                    // -999999999999 (twelve nines) against 9999999999999
                                                    // (thirteen). Every range pair in this switch with a
                                                    // negative minimum follows the same one-digit
                                                    // difference, for example -9 and 99 for st_set1day.
                                                    // Integer literals like these convert exactly to
                                                    // decimal.
                                                    decimal min = -999999999999;
                                                    // The comparison itself is done by FieldValueIsLess
                                                    // on the ordinal. The decimal read just above is
                                                    // used only for the zero guard and the message text.
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_trvalue' value '{0}' is less than the expected minimum value '-999999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    // The value is read again for the maximum test; each
                                                    // check reads independently, so the maximum test
                                                    // still runs when the minimum check is turned off.
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9999999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_trvalue' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_vatval":
                                            // Same bounds, severity and wording as st_trvalue;
                                            // only the column name in the message differs.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -999999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_vatval' value '{0}' is less than the expected minimum value '-999999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9999999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_vatval' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_trbal":
                                            // Also mirrors st_trvalue. A value of 10000000000000
                                            // would be reported as above the maximum, while
                                            // 9999999999999 itself passes, because the test is
                                            // strictly greater.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -999999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_trbal' value '{0}' is less than the expected minimum value '-999999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9999999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_trbal' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_paid":
                                            // An empty string is accepted here, unlike for
                                            // st_trtype. There is no empty check for st_paid, so
                                            // null and "" both pass silently. Codes are matched
                                            // case-sensitively, so 'a' is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustContainPermittedValues))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    string value = readStran.GetStringSafe(requiredField.Key);
                                                    if (value != "" && value != "A" && value != "B" && value != "P")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'stran." + requiredField.Value + "'. Recognized codes are '[Empty], A, B, P'", "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_advance":
                                            // The same pattern as st_paid, with only "", N and Y
                                            // accepted; for example, 'y' or 'X' raises the
                                            // unrecognized-code warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustContainPermittedValues))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    string value = readStran.GetStringSafe(requiredField.Key);
                                                    if (value != "" && value != "N" && value != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'stran." + requiredField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_payflag":
                                            // From here the severity depends on the column.
                                            // st_payflag reports errors worded as allowed limits,
                                            // while st_trvalue above used warnings. The range is
                                            // -9999 to 99999: -10000 is an error, 99999 passes and
                                            // 100000 is an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -9999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_payflag' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 99999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_payflag' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_set1day":
                                            // The range is -9 to 99, reported as errors. Example:
                                            // -10 and 100 each give one error; -9, 5 and 99 pass.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -9;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_set1day' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 99;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_set1day' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_set1":
                                            // st_set1 is checked against -999999999 to 9999999999
                                            // and reports warnings, unlike st_set1day just above,
                                            // which reports errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_set1' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_set1' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_set2day":
                                            // Mirrors st_set1day exactly: bounds -9 and 99, both
                                            // reported as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -9;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_set2day' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 99;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_set2day' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_set2":
                                            // Mirrors st_set1: bounds -999999999 and 9999999999,
                                            // reported as warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_set2' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_set2' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fcrate":
                                            // st_fcrate uses -9999999999 to 99999999999 and
                                            // warnings. A rate of 0 skips both comparisons because
                                            // of the zero guard.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -9999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 99999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fcdec":
                                            // With a minimum of 0, the zero guard makes no
                                            // difference. Any negative value, for example -1, is
                                            // an error, and 10 is an error because it exceeds the
                                            // maximum of 9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = 0;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fcval":
                                            // st_fcval and st_fcbal below share the bounds
                                            // -99999999999 and 999999999999 and both report
                                            // errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -99999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fcval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 999999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fcval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fcbal":
                                            // Identical to st_fcval apart from the column name in
                                            // the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -99999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fcbal' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 999999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fcbal' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_editx":
                                            // Errors outside -999999999 to 9999999999. The bounds
                                            // match st_set1 and st_gateid, but the severity
                                            // differs from st_set1.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_editx' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_editx' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_edivn":
                                            // Errors outside -9 to 99, the same bounds as
                                            // st_set1day and st_set2day.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -9;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_edivn' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 99;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_edivn' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_advallc":
                                            // Warnings outside -99999999999 to 999999999999, the
                                            // same bounds as st_fcval but with the softer
                                            // severity.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -99999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_advallc' value '{0}' is less than the expected minimum value '-99999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 999999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_advallc' value '{0}' is greater than the expected maximum value '999999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fadval":
                                            // Errors outside -99999999999 to 999999999999,
                                            // matching st_fcval.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -99999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fadval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 999999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fadval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_euro":
                                            // st_euro has the narrowest wide range here, -99999999
                                            // to 999999999, and reports warnings. Example:
                                            // 1000000000 is reported as above the maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -99999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_euro' value '{0}' is less than the expected minimum value '-99999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_euro' value '{0}' is greater than the expected maximum value '999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_payadvl":
                                            // Warnings outside -9999999999 to 99999999999, the
                                            // same bounds as st_fcrate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -9999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_payadvl' value '{0}' is less than the expected minimum value '-9999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 99999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, string.Format("Field 'stran.st_payadvl' value '{0}' is greater than the expected maximum value '99999999999' for this field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_gateid":
                                            // Errors outside -999999999 to 9999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_gateid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_gateid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_gatetr":
                                            // Errors outside 0 to 9. Example: -1 and 10 each give
                                            // one error, and 0 is never compared because of the
                                            // zero guard.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = 0;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_gatetr' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_gatetr' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_adjsv":
                                            // Three checks overlap here: a code check for 0, 1 and
                                            // 2 that warns, and a 0 to 9 range that reports
                                            // errors. Example: 5 gives only the code warning; -1
                                            // and 12 each give the code warning plus a range
                                            // error; 1 gives nothing. The code test compares
                                            // decimals, so a stored 1.0 is accepted.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustContainPermittedValues))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    if (value != 0 && value != 1 && value != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("stran", readStran, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'stran." + requiredField.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // Runs after the code check, so for an out-of-range
                                            // value the warning is logged before the error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = 0;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_adjsv' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 9;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_adjsv' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "st_fcvat":
                                            // Errors outside -9999999999 to 99999999999, the same
                                            // bounds as st_fcrate but with error severity.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeLowerThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal min = -9999999999;
                                                    if (value != 0 && readStran.FieldValueIsLess(requiredField.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fcvat' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustNotBeGreaterThanSpecifiedValue))
                                            {
                                                if (!readStran.IsDBNull(requiredField.Key))
                                                {
                                                    decimal value = readStran.GetDecimalSafe(requiredField.Key);
                                                    decimal max = 99999999999;
                                                    if (value != 0 && readStran.FieldValueIsGreater(requiredField.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("stran", readStran, string.Format("Field 'stran.st_fcvat' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // This is the last case; after it the foreach moves to
                                            // the next required column, and after the last column
                                            // the while loop reads the next row.
                                            break;
                                    }
                                }
                            }
                        }
                        // Closes the reader after the loop ends, whether by the last row or by
                        // cancellation. The duplicate query that follows opens its own reader only
                        // after this point.
                        readStran.Close();
                        readStran = null;
                    }
                    // Ends the timing started before GetDataReader. It runs even if the reader was
                    // null or the scan was cancelled, so the start and end stay paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.stran,Summary,Invalid values");
                }

                // Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.FieldDuplicateValuesNotAllowed))
                {
                    // Timing starts before the cancellation and id tests, so a cancelled run or a
                    // table without id still records an empty timed section.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.stran,Summary,Duplicates");
                    // Cancellation is checked once, here. Once the query runs, its results are
                    // read to the end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && stranFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id with HAVING count(*) > 1 returns one row per repeated
                        // value, not one per duplicate record. For example, three records sharing
                        // id 7 produce one result row and so one error.
                        OleDbDataReader readStranDuplicates = Database.GetDataReader("SELECT id, count(*) FROM stran GROUP BY id HAVING count(*) > 1", "stran", "");
                        if (readStranDuplicates != null)
                        {
                            int checkCount = 0;
                            // Each result row produces exactly one error; the loop has no other
                            // exit than running out of rows.
                            while (readStranDuplicates.Read())
                            {
                                // The first-row flag is true for result row 1 and again after
                                // every 100,000 rows because of the reset below. Rows 1 and
                                // 100,001 pass true, and every other row passes false.
                                HealthCheckerFeedback.LogTableError("stran", readStranDuplicates, "Duplicate values '" + readStranDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", checkCount == 0);
                                checkCount++;
                                // Resetting at 100,000 is what makes the flag above recur; the
                                // counter has no other use.
                                if (checkCount == 100000) checkCount = 0;
                            }
                            // Closes the reader before the orphan queries open theirs.
                            readStranDuplicates.Close();
                            readStranDuplicates = null;
                        }
                    }
                    // Closes the duplicate timing whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.stran,Summary,Duplicates");
                }

                // Referential integrity
                if (DoCheckRule(HealthCheckerRuleTypes.FieldForeignKeyRelationshipMustBeMaintained))
                {
                    // Each of the three parent lookups is guarded separately by cancellation and
                    // by the child column's presence. A table lacking st_fcurr, for instance,
                    // still gets its st_account and st_rcode checks.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && stranFields.Contains("st_account"))
                    {
                        // The timing key names both tables, so each parent lookup is timed on its
                        // own.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.stran,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The query runs only when the parent's column list contains its key
                        // column. A parent without sn_account skips the query, but the timing
                        // below is still closed.
                        string[] snameFields = Database.GetAllFieldNames("sname", "stran");
                        if (snameFields.Contains("sn_account"))
                        {
                            // The left outer join keeps every stran row and leaves the parent
                            // columns null where no sname row matches. IsNull on the parent key
                            // selects exactly those rows, and the empty-string test leaves out
                            // rows with no account at all. Example: st_account 'ABC' with no
                            // matching sname row is reported; st_account "" is not.
                            OleDbDataReader readStranOrphans = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM stran child LEFT OUTER JOIN sname parent on child.st_account == parent.sn_account where IsNull(parent.sn_account) and (child.st_account != \"\") ", "stran", "");
                            if (readStranOrphans != null)
                            {
                                int checkCount = 0;
                                // Each unmatched child row gives one error, so two stran rows with
                                // the same missing account give two errors.
                                while (readStranOrphans.Read())
                                {
                                    // ToKeyDisplayText renders the orphaned key inside the
                                    // message. The first-row flag follows the same
                                    // every-100,000-rows pattern as the duplicate stage.
                                    HealthCheckerFeedback.LogTableError("stran", readStranOrphans, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + readStranOrphans["st_account"].ToKeyDisplayText() + "'", "id", "Unique ID", checkCount == 0);
                                    checkCount++;
                                    if (checkCount == 100000) checkCount = 0;
                                }
                                readStranOrphans.Close();
                                readStranOrphans = null;
                            }
                        }
                        // Sits inside the column-present branch, so it runs whether or not the
                        // parent had its key column, matching the start above.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.stran,sname,Orphans");
                    }

                    // st_fcurr is in none of the lists above; this orphan test is its only check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && stranFields.Contains("st_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.stran,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The zxchg key is xc_curr; without it, the query is skipped and only the
                        // timing pair is recorded.
                        string[] zxchgFields = Database.GetAllFieldNames("zxchg", "stran");
                        if (zxchgFields.Contains("xc_curr"))
                        {
                            // Same join shape as the sname check: child rows with a non-empty
                            // st_fcurr and no zxchg row whose xc_curr matches are returned.
                            OleDbDataReader readStranOrphans = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM stran child LEFT OUTER JOIN zxchg parent on child.st_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.st_fcurr != \"\") ", "stran", "");
                            if (readStranOrphans != null)
                            {
                                int checkCount = 0;
                                while (readStranOrphans.Read())
                                {
                                    // The message names zxchg and the unmatched currency key from
                                    // st_fcurr.
                                    HealthCheckerFeedback.LogTableError("stran", readStranOrphans, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + readStranOrphans["st_fcurr"].ToKeyDisplayText() + "'", "id", "Unique ID", checkCount == 0);
                                    checkCount++;
                                    if (checkCount == 100000) checkCount = 0;
                                }
                                readStranOrphans.Close();
                                readStranOrphans = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.stran,zxchg,Orphans");
                    }

                    // st_rcode is likewise checked only here, against sreasn.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && stranFields.Contains("st_rcode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.stran,sreasn,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The sreasn key is so_code; the query runs only if that column is
                        // present.
                        string[] sreasnFields = Database.GetAllFieldNames("sreasn", "stran");
                        if (sreasnFields.Contains("so_code"))
                        {
                            // A non-empty st_rcode with no sreasn row whose so_code matches is
                            // returned; an empty st_rcode is never reported.
                            OleDbDataReader readStranOrphans = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM stran child LEFT OUTER JOIN sreasn parent on child.st_rcode == parent.so_code where IsNull(parent.so_code) and (child.st_rcode != \"\") ", "stran", "");
                            if (readStranOrphans != null)
                            {
                                int checkCount = 0;
                                while (readStranOrphans.Read())
                                {
                                    // The severity is always an error for orphans, unlike the
                                    // range checks above, which vary by column.
                                    HealthCheckerFeedback.LogTableError("stran", readStranOrphans, "Referential integrity issue. No matching record can be found in 'sreasn' for foreign key '" + readStranOrphans["st_rcode"].ToKeyDisplayText() + "'", "id", "Unique ID", checkCount == 0);
                                    checkCount++;
                                    if (checkCount == 100000) checkCount = 0;
                                }
                                readStranOrphans.Close();
                                readStranOrphans = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.stran,sreasn,Orphans");
                    }

                    // Ends a timing key for the orphan stage as a whole. It runs whenever the
                    // foreign-key gate passed, even if cancellation or missing columns skipped
                    // every lookup above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.stran,Orphans");
                }
            }
            // Closes the phase opened at the top. It sits outside the table-exists test, so it
            // runs on every call.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
