/*
 * Validates the cgline table of a FoxPro company database and reports what it finds through
 * HealthCheckerFeedback. It reads the table's real column names, builds three lists from them
 * (columns whose values are re-read to prove they are readable, dates to test for very old values,
 * and columns for empty, range or code checks), and then scans every row once through a single OLE
 * DB reader. After that scan it runs grouped duplicate-key queries and left-join orphan queries
 * against five parent tables. Each stage is gated by a DoCheckRule flag, and most stages also stop
 * when the feedback result is marked cancelled.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker for the FoxPro company database
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker {

        /// <summary>
        /// Runs the cgline stages in a fixed order: the row scan, then duplicates, then orphans.
        /// Each stage opens its own reader, drains it and closes it before the next stage opens
        /// another, so no two readers are open on the table at once. When the table is absent,
        /// every stage is skipped, but LogPhaseStart and LogPhaseEnd still pair up. The feedback
        /// log therefore always sees one bracketed phase per call, even for a missing table.
        /// </summary>
        private void ValidateTable_cgline()
        {
            //Log New phase
            HealthCheckerFeedback.LogPhaseStart("Table cgline", "cgline", "G.R.N. Lines");
            // Everything that touches cgline's data sits inside this test. If the table is
            // missing, control falls straight through to LogPhaseEnd, and no error is logged for
            // the absence itself.
            if (Database.DoesTableExist(@"cgline"))
            {
                // This list drives every later choice. A check is set up only for a column that
                // appears here, so a database whose cgline lacks, say, ci_lc skips that column's
                // checks instead of failing on it. Array positions from this list are also turned
                // into reader ordinals for the date and empty-value lists, so the order must match
                // the column order that the SELECT * query returns.
                string[] ActualColumnsFromDatabase = Database.GetAllFieldNames(@"cgline", "");   //Just need the columns in table
                // Columns that are read by name on every row only to prove they can be read,
                // because a read failure is the first sign of a corrupt or oversized value. A
                // column is added only when CheckForNumbers is on and the column exists. With the
                // rule off, the list stays empty and the per-row read loop does nothing.
                List<string> numericCols = new List<string>();
                // The rule flag is tested again for each of the twelve candidates, and the tests
                // differ only by column name. Adding a numeric column means adding another pair of
                // lines here. If it also needs range limits, it needs an entry in emptyCheckCols
                // and a case in the switch further down.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("id"))
                    numericCols.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_line"))
                    numericCols.Add("ci_line");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_weight"))
                    numericCols.Add("ci_weight");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_qtyrcv"))
                    numericCols.Add("ci_qtyrcv");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_assgnd"))
                    numericCols.Add("ci_assgnd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_qtyrel"))
                    numericCols.Add("ci_qtyrel");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_qtyret"))
                    numericCols.Add("ci_qtyret");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_qtymat"))
                    numericCols.Add("ci_qtymat");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_cost"))
                    numericCols.Add("ci_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_value"))
                    numericCols.Add("ci_value");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_dcline"))
                    numericCols.Add("ci_dcline");
                // ci_lc is the last numeric column. It also appears in the empty-value list below,
                // where its range breaches are reported only as warnings rather than errors.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumbers) && ActualColumnsFromDatabase.Contains("ci_lc"))
                    numericCols.Add("ci_lc");

                // Logic for checking rule "CheckForDates"

                List<KeyValuePair<int, string>> dateCols = new List<KeyValuePair<int, string>>();
                // Date columns are stored as (ordinal, name) pairs because the date loop reads
                // each value by integer position, not by name. The ordinal is the array position
                // plus one, which steps past the recno column that the scan query places before
                // cgline's own columns. For example, if datecreated is third in the field list, it
                // is read at ordinal 3 of the reader.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDates) && ActualColumnsFromDatabase.Contains("datecreated"))
                    dateCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDates) && ActualColumnsFromDatabase.Contains("datemodified"))
                    dateCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("datemodified") + 1, "datemodified"));
                // Only three columns are scanned for very old dates. datecreated and datemodified
                // are also checked for emptiness further down, but ci_reldate has no empty-value
                // entry, so a blank ci_reldate is never reported.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDates) && ActualColumnsFromDatabase.Contains("ci_reldate"))
                    dateCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_reldate") + 1, "ci_reldate"));

                // Logic for checking rule "CheckForEmptyValues"

                List<KeyValuePair<int, string>> emptyCheckCols = new List<KeyValuePair<int, string>>();
                // Specific columns
                if (ActualColumnsFromDatabase.Contains("id"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("id") + 1, "id"));
                // Unlike the two lists above, membership here depends only on whether the column
                // exists; the rule flag is tested inside each switch case. So the list also
                // carries columns whose cases run minimum, maximum or code checks rather than
                // empty checks, such as ci_cost and ci_creator. Key columns such as ci_chref and
                // ci_account are not listed, so their values are examined only by the duplicate
                // and orphan queries.
                if (ActualColumnsFromDatabase.Contains("datecreated"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (ActualColumnsFromDatabase.Contains("datemodified"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state has its own empty check here. The same column also decides, on every row,
                // whether empty-value findings become warnings (the isSOP flag). That flag is read
                // separately by name, so it still applies when the empty-value rule is off.
                if (ActualColumnsFromDatabase.Contains("state"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("state") + 1, "state"));
                if (ActualColumnsFromDatabase.Contains("ci_line"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_line") + 1, "ci_line"));
                if (ActualColumnsFromDatabase.Contains("ci_weight"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_weight") + 1, "ci_weight"));
                if (ActualColumnsFromDatabase.Contains("ci_qtyrcv"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_qtyrcv") + 1, "ci_qtyrcv"));
                if (ActualColumnsFromDatabase.Contains("ci_assgnd"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_assgnd") + 1, "ci_assgnd"));
                if (ActualColumnsFromDatabase.Contains("ci_qtyrel"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_qtyrel") + 1, "ci_qtyrel"));
                if (ActualColumnsFromDatabase.Contains("ci_qtyret"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_qtyret") + 1, "ci_qtyret"));
                if (ActualColumnsFromDatabase.Contains("ci_qtymat"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_qtymat") + 1, "ci_qtymat"));
                if (ActualColumnsFromDatabase.Contains("ci_cost"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_cost") + 1, "ci_cost"));
                if (ActualColumnsFromDatabase.Contains("ci_value"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_value") + 1, "ci_value"));
                if (ActualColumnsFromDatabase.Contains("ci_dcline"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_dcline") + 1, "ci_dcline"));
                // ci_creator is the only text column in this list. Its case compares the value
                // against a fixed set of codes instead of testing for emptiness or a numeric
                // range.
                if (ActualColumnsFromDatabase.Contains("ci_creator"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_creator") + 1, "ci_creator"));
                if (ActualColumnsFromDatabase.Contains("ci_lc"))
                    emptyCheckCols.Add(new KeyValuePair<int, string>(ActualColumnsFromDatabase.GetArrayIndex("ci_lc") + 1, "ci_lc"));

                // Because emptyCheckCols ignores the rule flags, this branch is taken only when
                // cgline has none of the sixteen columns named above and ci_reldate is not queued
                // for date checking. In that case the whole row scan is skipped, including its
                // phase message and its start and end time markers.
                if (numericCols.Count <= 0 && dateCols.Count <= 0 && emptyCheckCols.Count <= 0)
                {
                    // Do nothing...
                }
                else
                {
                    // The phase message comes before the timing start, so the time recorded under
                    // the "Invalid values" key covers only the query and the row loop.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    //
                    // Now check for invalid values in the table
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,Summary,Invalid values");
                    //
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cgline", @"cgline", "");
                    // The scan query adds RecNo() as recno ahead of every cgline column, so each
                    // logged row can be traced to its record number; this is also why the ordinals
                    // are shifted by one. GetDataReader can return null. In that case no row is
                    // checked, but the end time below is still logged, so the timing key is always
                    // closed.
                    if (reader != null)
                    {
                        //Send progress feedback intermittently
                        int fetchCount = 0;
                        // The flag is shared by the numeric read errors and by the empty, range
                        // and code findings. It is cleared after the first of these is logged on
                        // any row. The date findings always pass true, and the duplicate and
                        // orphan stages work out their own flag from their counters.
                        bool isFirstError = true;       //  Add heading 1 time only in log file
                        // The batch number only ever goes up. It labels each progress message with
                        // how many blocks of 100000 value reads have finished.
                        int batchNumber = 0;
                        // The value stored here is never examined. The assignment exists so that
                        // the indexer call, which is where an unreadable value throws, is actually
                        // made.
                        string fnvalue = string.Empty;
                        // Cancellation is checked before each Read. A cancelled run therefore
                        // stops before fetching the next row, and the findings already logged for
                        // earlier rows are kept. The reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Tracking down an error creates a problem: I only want to catch read errors,
                            // because this is the first point in the code that suggests that data in the
                            // table may be corrupt. Once I know that I can read the row, I want to
                            // do all my validation checking without handling exceptions.

                            List<string> badCols = new List<string>();
                            // Each numeric column of the current row is read by name, one at a
                            // time. A failure in one column is caught and logged, and the loop
                            // carries on with the rest of the row's columns.
                            foreach (string colName in numericCols)
                            {
                                // The try covers only the read itself, so the date, empty and
                                // range checks below run without exception handling once the row
                                // has been read.
                                try
                                {
                                    // ToString is applied to whatever the provider returns. A null
                                    // field gives an empty string and does not throw, so only a
                                    // failure inside the provider's own conversion of the stored
                                    // bytes reaches the handlers below.
                                    fnvalue = reader[colName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The provider's message is matched by its opening text. A
                                    // decimal overflow gets a plainer message about the value
                                    // being too large for the field, and any other
                                    // InvalidOperationException has its raw message appended. In
                                    // both cases the row is identified by its GRN reference and
                                    // line number.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                            reader,
                                                                            "Cannot read value from 'cgline." + colName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                                            "ci_chref|ci_line",
                                                                            "GRN Reference|Line Number",
                                                                            isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                            reader,
                                                                            "Cannot read value from 'cgline." + colName + "'. Reason: " + ex.Message + ".",
                                                                            "ci_chref|ci_line",
                                                                            "GRN Reference|Line Number",
                                                                            isFirstError);
                                    // Marks the column as unreadable for this row only, because
                                    // badCols is rebuilt for each row. The switch below skips such
                                    // a column, so its range checks do not call GetDecimalSafe on
                                    // a value already known to fail.
                                    badCols.Add(colName);
                                    // Clearing the flag here stops every later finding in this
                                    // scan from repeating the log heading.
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its raw message. Unlike
                                    // the branch above, the column is not added to badCols, so its
                                    // empty and range checks still run for this row.
                                    HealthCheckerFeedback.LogTableError(@"cgline",
                                                                        reader,
                                                                        "Cannot read value from 'cgline." + colName + "'. Reason: " + ex.Message + ".",
                                                                        "ci_chref|ci_line",
                                                                        "GRN Reference|Line Number",
                                                                        isFirstError);
                                    // The flag is cleared just as in the branch above, so the
                                    // heading is logged at most once, whichever handler fires
                                    // first.
                                    isFirstError = false;
                                }

                                // Counts individual value reads, not rows. With all twelve numeric
                                // columns present, the count reaches 100000 partway through row
                                // 8334, because 8333 rows make 99996 reads. The progress message
                                // can therefore appear in the middle of a row. If numericCols is
                                // empty, no progress messages are sent at all.
                                fetchCount++;

                                // An equality test is enough because the counter goes up by one
                                // and is reset to zero each time it reaches the limit.
                                if (fetchCount == 100000)
                                {
                                    // For example, after 300000 reads the third message reads
                                    // "Checking for invalid values batch 3".
                                    batchNumber++;
                                    //Send back progress
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    // Resetting the counter starts the next block of 100000 reads.
                                    fetchCount = 0;
                                }

                            }

                            // Now the date checks, which needs to be separate as I need to index a field in the reader object
                            // using an integer, not a string, and this would fail of a integer column is empty
                            // As fields are added there is no need to include a date field again, just add it to the dates list above.
                            foreach (KeyValuePair<int, string> col in dateCols)
                            {
                                // The null test comes first because GetDateTime throws on a DBNull
                                // field. The year test nested under it is the whole body of this
                                // if, so a null date is simply skipped here. Emptiness of
                                // datecreated and datemodified is judged by their own cases
                                // further down.
                                if (!reader.IsDBNull(col.Key))
                                    if (reader.GetDateTime(col.Key).Year < 1899)
                                    {
                                        // Reads the same field a second time. This value is used
                                        // both for the year threshold and for the dd/MM/yyyy text
                                        // in the message.
                                        DateTime testDate = reader.GetDateTime(col.Key);
                                        // Years before 1899 split into two bands. For example,
                                        // 15/06/1752 is logged as an error, and 01/01/1753 through
                                        // 31/12/1898 are logged as suspect-date warnings.
                                        // 01/01/1899 and later are not reported. These findings
                                        // are keyed by id rather than by ci_chref|ci_line, always
                                        // pass true for the heading flag, and leave isFirstError
                                        // unchanged.
                                        if (testDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                reader,
                                                                                "Invalid date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + col.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                                                "id",
                                                                                "Unique ID",
                                                                                true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                   reader,
                                                                                   "Suspect date '" + testDate.ToString("dd/MM/yyyy") + "' in field '" + col.Value + "'. Very old date encountered.",
                                                                                   "id",
                                                                                   "Unique ID",
                                                                                   true);
                                    }
                            }

                            // Worked out once per row. It is true only when a state column exists
                            // and the field's text form equals "2"; a null state gives an empty
                            // string and so is not counted. The flag changes only the id,
                            // datecreated, datemodified and state findings, turning each from an
                            // error into a warning.
                            bool isSOP = ActualColumnsFromDatabase.Contains("state") && reader["state"].ToString() == "2";


                            // The columns are visited in the order they were added to the list.
                            // Each case tests its own rule flag, so turning a rule off silences
                            // only the cases that depend on it.
                            foreach (KeyValuePair<int, string> col in emptyCheckCols)
                            {
                                {
                                    // Only columns that threw InvalidOperationException on this
                                    // row are skipped. A column that failed with another exception
                                    // type is still checked.
                                    if (badCols.Contains(col.Value))
                                        continue;        // Skip this column check because previous read raised an error.

                                    // Each of the sixteen names that can enter emptyCheckCols has
                                    // a case here. A name added to the list without a matching
                                    // case would pass through the switch and be ignored without
                                    // any message.
                                    switch (col.Value)
                                    {
                                        case "id":
                                            // && binds more tightly than ||, so a null id is
                                            // always reported, while an id of zero is reported
                                            // only outside a pre-migration check. For example, id
                                            // 0 during a pre-migration run logs nothing, but a
                                            // null id logs a finding in either mode.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                                if (reader.IsDBNull(col.Key) || reader.GetDecimalSafe(col.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // When the row's state is 2, the empty id is logged
                                                    // as a warning; otherwise it is logged as an error.
                                                    // In both cases the row is identified by its GRN
                                                    // reference and line number.
                                                    if (isSOP)
                                                        HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                               reader,
                                                                                               "Field 'cgline.id' value is empty but should have a value",
                                                                                               "ci_chref|ci_line",
                                                                                               "GRN Reference|Line Number",
                                                                                               isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            "Field 'cgline.id' value is empty but should have a value",
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                    // Cleared after any finding, whether it was logged
                                                    // as a warning or as an error.
                                                    isFirstError = false;
                                                }

                                            break;
                                        case "datecreated":
                                            // A creation date counts as empty when it is null or
                                            // equals VariantBlankDate. The null test comes first,
                                            // so GetDateTime is never called on a DBNull field.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                                if (reader.IsDBNull(col.Key) || reader.GetDateTime(col.Key) == VariantBlankDate)
                                                {
                                                    // As with id, a state-2 row turns this finding into
                                                    // a warning.
                                                    if (isSOP)
                                                        HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                               reader,
                                                                                               "Field 'cgline.datecreated' value is empty but should have a value",
                                                                                               "ci_chref|ci_line",
                                                                                               "GRN Reference|Line Number",
                                                                                               isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            "Field 'cgline.datecreated' value is empty but should have a value",
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                    isFirstError = false;
                                                }

                                            break;
                                        // The same rule, test and error-or-warning choice as
                                        // datecreated, applied to datemodified.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                                if (reader.IsDBNull(col.Key) || reader.GetDateTime(col.Key) == VariantBlankDate)
                                                {
                                                    if (isSOP)
                                                        HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                               reader,
                                                                                               "Field 'cgline.datemodified' value is empty but should have a value",
                                                                                               "ci_chref|ci_line",
                                                                                               "GRN Reference|Line Number",
                                                                                               isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            "Field 'cgline.datemodified' value is empty but should have a value",
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                    isFirstError = false;
                                                }

                                            break;
                                        case "state":
                                            // A state counts as empty when it is null or reads as
                                            // zero through GetInt16Safe, so a stored 0 is treated
                                            // the same as no value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                                if (reader.IsDBNull(col.Key) || reader.GetInt16Safe(col.Key) == 0)
                                                {
                                                    if (isSOP)
                                                        HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                               reader,
                                                                                               "Field 'cgline.state' value is empty but should have a value",
                                                                                               "ci_chref|ci_line",
                                                                                               "GRN Reference|Line Number",
                                                                                               isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            "Field 'cgline.state' value is empty but should have a value",
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                    isFirstError = false;
                                                }

                                            break;
                                        case "ci_line":
                                            // Range checks for ci_line run only when the matching
                                            // rule is on and the field is not null. A value of
                                            // exactly zero is skipped before the comparison is
                                            // made.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumAllowed = -999999;
                                                    // The comparison is done by FieldValueIsLess on the
                                                    // column ordinal. fnValueToCheck is used only for
                                                    // the zero test and the message text. For example,
                                                    // -1000000 is below -999999 and is logged as an
                                                    // error, while -999999 passes.
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_line' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            // The upper limit has one more digit than the lower
                                            // one. For example, 9999999 passes, while 10000000 is
                                            // logged as exceeding the allowed maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumAllowed = 9999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_line' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_weight":
                                            // ci_weight uses "expected" bounds rather than
                                            // "allowed" ones, so its breaches are logged as
                                            // warnings. The range is -99999 to 999999; for
                                            // example, -100000 or 1000000 would each produce a
                                            // warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumExpected = -99999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                              reader,
                                                                                              string.Format("Field 'cgline.ci_weight' value '{0}' is less than the expected minimum value '-99999' for this field", fnValueToCheck),
                                                                                              "ci_chref|ci_line",
                                                                                              "GRN Reference|Line Number",
                                                                                              isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumExpected = 999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                              reader,
                                                                                              string.Format("Field 'cgline.ci_weight' value '{0}' is greater than the expected maximum value '999999' for this field", fnValueToCheck),
                                                                                              "ci_chref|ci_line",
                                                                                              "GRN Reference|Line Number",
                                                                                              isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_qtyrcv":
                                            // ci_qtyrcv shares its limits with ci_assgnd,
                                            // ci_qtyrel, ci_qtyret and ci_qtymat: at least
                                            // -99999999 and at most 999999999, with zero always
                                            // skipped. For example, -100000000 is an error, and so
                                            // is 1000000000.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumAllowed = -99999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_qtyrcv' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumAllowed = 999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_qtyrcv' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_assgnd":
                                            // Same limits and error level as ci_qtyrcv, applied to
                                            // ci_assgnd.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumAllowed = -99999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_assgnd' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            // As with the other quantity columns, the maximum of
                                            // 999999999 has one more digit than the minimum's
                                            // 99999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumAllowed = 999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_assgnd' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_qtyrel":
                                            // Same limits and error level as ci_qtyrcv, applied to
                                            // ci_qtyrel.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumAllowed = -99999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_qtyrel' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumAllowed = 999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_qtyrel' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_qtyret":
                                            // Same limits and error level as ci_qtyrcv, applied to
                                            // ci_qtyret.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumAllowed = -99999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_qtyret' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumAllowed = 999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_qtyret' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_qtymat":
                                            // Same limits and error level as ci_qtyrcv, applied to
                                            // ci_qtymat.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumAllowed = -99999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_qtymat' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumAllowed = 999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_qtymat' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_cost":
                                            // ci_cost allows -99999999999 to 999999999999. These
                                            // literals are too large for int, so they are long
                                            // constants converted to decimal. For example, a cost
                                            // of 1000000000000 is logged as an error, while
                                            // 999999999999 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumAllowed = -99999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_cost' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumAllowed = 999999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_cost' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_value":
                                            // ci_value uses the same bounds and error level as
                                            // ci_cost.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumAllowed = -99999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_value' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumAllowed = 999999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_value' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_dcline":
                                            // ci_dcline uses the same bounds as ci_line: at least
                                            // -999999 and at most 9999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumAllowed = -999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_dcline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumAllowed = 9999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                                            reader,
                                                                                            string.Format("Field 'cgline.ci_dcline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fnValueToCheck),
                                                                                            "ci_chref|ci_line",
                                                                                            "GRN Reference|Line Number",
                                                                                            isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_creator":
                                            // Only the code-recognition rule applies to
                                            // ci_creator, and a null value is never reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnrecognizedCodes))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    string testValue = reader.GetStringSafe(col.Key);
                                                    // The recognised values are an empty string and
                                                    // three fixed codes. The comparison is exact and
                                                    // case-sensitive, so a value such as "dgrn" or
                                                    // "DXYZ" is reported as unrecognised.
                                                    if (testValue != "" && testValue != "DRCPT" && testValue != "DGRN" && testValue != "DPOP")
                                                    {
                                                        // An unrecognised code is logged as a warning, not
                                                        // an error. The value is passed through
                                                        // ToKeyDisplayText before it goes into the message.
                                                        HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                                reader,
                                                                                                "Unrecognized code '" + testValue.ToKeyDisplayText() + "' in field 'cgline." + col.Value + "'. Recognized codes are '[Empty], DGRN, DPOP, DRCPT'",
                                                                                                "ci_chref|ci_line",
                                                                                                "GRN Reference|Line Number",
                                                                                                isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                        case "ci_lc":
                                            // Like ci_weight, ci_lc uses "expected" bounds and
                                            // logs warnings. Its range is -99999999999 to
                                            // 999999999999, the same span as ci_cost and ci_value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMinimumExpected = -99999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsLess(col.Key, fnMinimumExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                              reader,
                                                                                              string.Format("Field 'cgline.ci_lc' value '{0}' is less than the expected minimum value '-99999999999' for this field", fnValueToCheck),
                                                                                              "ci_chref|ci_line",
                                                                                              "GRN Reference|Line Number",
                                                                                              isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                                if (!reader.IsDBNull(col.Key))
                                                {
                                                    Decimal fnValueToCheck = reader.GetDecimalSafe(col.Key);
                                                    Decimal fnMaximumExpected = 999999999999;
                                                    if (fnValueToCheck != 0 && reader.FieldValueIsGreater(col.Key, fnMaximumExpected))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning(@"cgline",
                                                                                              reader,
                                                                                              string.Format("Field 'cgline.ci_lc' value '{0}' is greater than the expected maximum value '999999999999' for this field", fnValueToCheck),
                                                                                              "ci_chref|ci_line",
                                                                                              "GRN Reference|Line Number",
                                                                                              isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }

                                            break;
                                    }
                                }
                            }

                        }
                        //Now close the reader
                        reader.Close();
                        // The local reference is dropped once the reader is closed. The later
                        // stages declare and open their own readers.
                        reader = null;
                    }
                    //
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,Summary,Invalid values");
                }

                // Runs even when the row scan was skipped. It needs only the rule flag and the key
                // columns, because the work is done by grouped queries rather than by re-reading
                // every row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // The start and end times for duplicates wrap both queries, and the end time
                    // is logged even if cancellation or missing columns stop both queries from
                    // running.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,Summary,Duplicates");
                    // Test the synthetic key ci_chref|ci_line
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (ActualColumnsFromDatabase.Contains(@"ci_chref") && ActualColumnsFromDatabase.Contains(@"ci_line"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            OleDbDataReader reader = Database.GetDataReader(@"SELECT ci_chref, ci_line, count(*) FROM cgline GROUP BY ci_chref, ci_line HAVING count(*) > 1", @"cgline", "");
                            if (reader != null)
                            {
                                // Used only to decide the heading flag. The flag is true for the
                                // first finding and again after each wrap back to zero.
                                int issueCount = 0;
                                while (reader.Read())
                                {
                                    // GetExpression builds the displayed value from the
                                    // pipe-separated column names, so the message shows both parts
                                    // of the duplicated key together.
                                    HealthCheckerFeedback.LogTableError(@"cgline",
                                                                        reader,
                                                                        "Duplicate values '" + reader.GetExpression("ci_chref|ci_line") + "' found in 'ci_chref|ci_line'. This should be unique.",
                                                                        "ci_chref|ci_line",
                                                                        "GRN Reference|Line Number",
                                                                        issueCount == 0);

                                    issueCount++;
                                    // Wrapping at 100000 means the heading flag is passed as true
                                    // again on finding 100001, 200001 and so on.
                                    if (issueCount == 100000)
                                        issueCount = 0;
                                }
                                //Close reader
                                reader.Close();
                                reader = null;
                            }
                        }

                    // Test the id column where it exists (generated by current version of DHC)
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        if (ActualColumnsFromDatabase.Contains(@"id"))
                        {
                            // This id query is skipped during a pre-migration health check, which
                            // matches the id empty check above. There, zero ids are not reported
                            // in pre-migration mode.
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Groups by id alone, so every id that appears more than once,
                            // including a repeated zero, is reported once with its value.
                            OleDbDataReader reader = Database.GetDataReader(@"SELECT id, count(*) FROM cgline GROUP BY id HAVING count(*) > 1", @"cgline", "");
                            if (reader != null)
                            {
                                int issueCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(@"cgline",
                                                                        reader,
                                                                        "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                                        "id",
                                                                        "Id",
                                                                        issueCount == 0);

                                    // Same counting and wrap-around as the key duplicate query
                                    // above.
                                    issueCount++;
                                    if (issueCount == 100000)
                                        issueCount = 0;
                                }
                                //Close reader
                                reader.Close();
                                reader = null;
                            }
                        }
                    // Closes the duplicates timing key whether or not either query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,Summary,Duplicates");

                }


                // Each of the five parent checks needs the child's key columns to exist in cgline
                // and the target columns to exist in the parent. A missing column on either side
                // skips that parent silently, and each check tests for cancellation before it
                // starts.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphans))
                {

                    //Table: cghead
                    //Foreign keys: (ci_chref)
                    //Target keys: (ch_ref)
                    //Table: pname
                    //Foreign keys: (ci_account)
                    //Target keys: (pn_account)
                    //Table: cstwh
                    //Foreign keys: (ci_cnref,ci_bkware)
                    //Target keys: (cs_ref,cs_whar)
                    //Table: cware
                    //Foreign keys: (ci_bkware)
                    //Target keys: (cw_code)
                    //Table: cname
                    //Foreign keys: (ci_cnref)
                    //Target keys: (cn_ref)
                    //
                    // Orphan check: cgline -> cghead
                    //
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (ActualColumnsFromDatabase.Contains(@"ci_chref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,cghead,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Identify columns that exist in the current parent in the selected company's database (in case they drop a new column)
                            string[] orphanCheckParentColumns = Database.GetAllFieldNames(@"cghead", @"cgline");
                            // The parent's real columns are fetched first, so a parent table
                            // without ch_ref skips the query instead of failing it. The start and
                            // end time markers are still logged around that skip.
                            if (orphanCheckParentColumns.Contains("ch_ref"))
                            {
                                // The left join keeps every child row, and IsNull on the parent
                                // key picks out those that found no match. Blank ci_chref values
                                // are excluded, so a line with no GRN reference is not called an
                                // orphan. For example, ci_chref "G100" with no cghead row whose
                                // ch_ref is "G100" is reported.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cgline child LEFT OUTER JOIN cghead parent on " + "child.ci_chref == parent.ch_ref where IsNull(parent.ch_ref) and (child.ci_chref" + " != \"\") ", @"cgline", "");
                                if (reader != null)
                                {
                                    //Send progress feedback intermittently
                                    int fetchCount = 0;
                                    while (reader.Read())
                                    {
                                        // Every orphan row is logged as an error that names the
                                        // unmatched key. The heading flag comes from this query's
                                        // own counter, not from isFirstError.
                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                            reader,
                                                                            "Referential integrity issue. No matching record can be found in 'cghead' for foreign key '" + reader["ci_chref"].ToKeyDisplayText() + "'",
                                                                            "ci_chref|ci_line",
                                                                            "GRN Reference|Line Number",
                                                                            fetchCount == 0);

                                        // Same wrap-around at 100000 as the duplicate counters, so
                                        // the heading flag is passed as true again after each
                                        // block.
                                        fetchCount++;
                                        if (fetchCount == 100000)
                                            fetchCount = 0;
                                    }
                                    //Now close the reader
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,cghead,Orphans");
                        }

                    //
                    // Orphan check: cgline -> pname
                    //
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (ActualColumnsFromDatabase.Contains(@"ci_account"))
                        {
                            // cgline to pname, matched on ci_account against pn_account, with the
                            // same parent-column test, blank-key exclusion and counter handling as
                            // the cghead check.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,pname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Identify columns that exist in the current parent in the selected company's database (in case they drop a new column)
                            string[] orphanCheckParentColumns = Database.GetAllFieldNames(@"pname", @"cgline");
                            if (orphanCheckParentColumns.Contains("pn_account"))
                            {
                                // Rows with a blank ci_account are left out, so only non-empty
                                // account codes with no matching pname row are reported.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cgline child LEFT OUTER JOIN pname parent on " + "child.ci_account == parent.pn_account where IsNull(parent.pn_account) and (child.ci_account" + " != \"\") ", @"cgline", "");
                                if (reader != null)
                                {
                                    //Send progress feedback intermittently
                                    int fetchCount = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                            reader,
                                                                            "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + reader["ci_account"].ToKeyDisplayText() + "'",
                                                                            "ci_chref|ci_line",
                                                                            "GRN Reference|Line Number",
                                                                            fetchCount == 0);

                                        fetchCount++;
                                        if (fetchCount == 100000)
                                            fetchCount = 0;
                                    }
                                    //Now close the reader
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,pname,Orphans");
                        }

                    //
                    // Orphan check: cgline -> cstwh
                    //
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (ActualColumnsFromDatabase.Contains(@"ci_cnref") && ActualColumnsFromDatabase.Contains(@"ci_bkware"))
                        {
                            // Checks cstwh against a two-part key, so both ci_cnref and ci_bkware
                            // must exist in cgline, and both cs_ref and cs_whar must exist in
                            // cstwh.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,cstwh,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Identify columns that exist in the current parent in the selected company's database (in case they drop a new column)
                            string[] orphanCheckParentColumns = Database.GetAllFieldNames(@"cstwh", @"cgline");
                            if (orphanCheckParentColumns.Contains("cs_ref") && orphanCheckParentColumns.Contains("cs_whar"))
                            {
                                // The two parts are joined by string concatenation on each side
                                // before they are compared. For example, child "C001" + "W1"
                                // matches a parent row whose cs_ref + cs_whar gives "C001W1". A
                                // row is left out if either child part is blank, and it is an
                                // orphan when no concatenated parent value matches.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cgline child LEFT OUTER JOIN cstwh parent on " + "child.ci_cnref+child.ci_bkware == parent.cs_ref+parent.cs_whar where IsNull(parent.cs_ref) and (child.ci_cnref" + " != \"\" and child.ci_bkware" + " != \"\") ", @"cgline", "");
                                if (reader != null)
                                {
                                    //Send progress feedback intermittently
                                    int fetchCount = 0;
                                    while (reader.Read())
                                    {
                                        // The message shows both key parts separated by a pipe,
                                        // each formatted through ToKeyDisplayText.
                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                            reader,
                                                                            "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + reader["ci_cnref"].ToKeyDisplayText() + "|" + reader["ci_bkware"].ToKeyDisplayText() + "'",
                                                                            "ci_chref|ci_line",
                                                                            "GRN Reference|Line Number",
                                                                            fetchCount == 0);

                                        fetchCount++;
                                        if (fetchCount == 100000)
                                            fetchCount = 0;
                                    }
                                    //Now close the reader
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,cstwh,Orphans");
                        }

                    //
                    // Orphan check: cgline -> cware
                    //
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (ActualColumnsFromDatabase.Contains(@"ci_bkware"))
                        {
                            // cgline to cware on ci_bkware alone. One row with a bad warehouse
                            // code can therefore be reported both here and by the cstwh check
                            // above.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,cware,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Identify columns that exist in the current parent in the selected company's database (in case they drop a new column)
                            string[] orphanCheckParentColumns = Database.GetAllFieldNames(@"cware", @"cgline");
                            if (orphanCheckParentColumns.Contains("cw_code"))
                            {
                                // Same pattern as the other single-key checks: unmatched,
                                // non-blank ci_bkware values are reported against cw_code.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cgline child LEFT OUTER JOIN cware parent on " + "child.ci_bkware == parent.cw_code where IsNull(parent.cw_code) and (child.ci_bkware" + " != \"\") ", @"cgline", "");
                                if (reader != null)
                                {
                                    //Send progress feedback intermittently
                                    int fetchCount = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                            reader,
                                                                            "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + reader["ci_bkware"].ToKeyDisplayText() + "'",
                                                                            "ci_chref|ci_line",
                                                                            "GRN Reference|Line Number",
                                                                            fetchCount == 0);

                                        fetchCount++;
                                        if (fetchCount == 100000)
                                            fetchCount = 0;
                                    }
                                    //Now close the reader
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,cware,Orphans");
                        }

                    //
                    // Orphan check: cgline -> cname
                    //
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (ActualColumnsFromDatabase.Contains(@"ci_cnref"))
                        {
                            // cgline to cname on ci_cnref. Like ci_bkware, this column is also
                            // part of the cstwh key, so one row can raise findings in both checks.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.cgline,cname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Identify columns that exist in the current parent in the selected company's database (in case they drop a new column)
                            string[] orphanCheckParentColumns = Database.GetAllFieldNames(@"cname", @"cgline");
                            if (orphanCheckParentColumns.Contains("cn_ref"))
                            {
                                // Non-blank ci_cnref values with no cname row whose cn_ref matches
                                // are returned and logged as referential integrity errors.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cgline child LEFT OUTER JOIN cname parent on " + "child.ci_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.ci_cnref" + " != \"\") ", @"cgline", "");
                                if (reader != null)
                                {
                                    //Send progress feedback intermittently
                                    int fetchCount = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError(@"cgline",
                                                                            reader,
                                                                            "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["ci_cnref"].ToKeyDisplayText() + "'",
                                                                            "ci_chref|ci_line",
                                                                            "GRN Reference|Line Number",
                                                                            fetchCount == 0);

                                        fetchCount++;
                                        if (fetchCount == 100000)
                                            fetchCount = 0;
                                    }
                                    //Now close the reader
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,cname,Orphans");
                        }
                    // Logged after the five parent checks whenever the orphan rule is on, whether
                    // or not any of those checks ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cgline,Orphans");
                }

            }
            // Log Phase new
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
