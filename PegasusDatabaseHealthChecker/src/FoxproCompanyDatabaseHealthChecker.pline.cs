/*
 * Checks the pline table of a FoxPro company database. It flags values that cannot be read, dates
 * before 1899, empty required fields, numbers outside fixed bounds and unrecognized codes. It then
 * looks for duplicate id values and for rows whose foreign keys match no row in ppurch, zxchg,
 * cname, jchead, jcline or phead. All of this sits in one private method of a partial class, which
 * reads through Database readers and reports each finding through HealthCheckerFeedback between
 * LogPhaseStart and LogPhaseEnd. DoCheckRule and the columns the table reports decide which checks
 * run, so a missing column is never queried. IsPreMigrationHealthCheck skips the zero-id check and
 * the duplicate scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Individual Table Checkers

        /// <summary>
        /// Runs every pline check in a fixed order. It builds three column lists from the table
        /// schema, scans the whole table once for the per-field checks, then runs the duplicate
        /// query and the orphan queries. It returns nothing; each finding goes to
        /// HealthCheckerFeedback as an error or a warning, naming id as the key column of the
        /// offending row. Which checks run depends on DoCheckRule for each rule type, so the same
        /// call can do very different amounts of work under different settings.
        /// </summary>
        private void ValidateTable_pline()
        {
            // Opens the feedback phase for this table. Both the early return below and the normal
            // end of the method close it with LogPhaseEnd, so any new exit path must also call
            // LogPhaseEnd to keep the two calls paired.
            HealthCheckerFeedback.LogPhaseStart("Table pline", "pline", "PIR Lines Detail");

            // A company database without a pline table is not reported as a problem here. The
            // phase is closed and nothing else runs, which also keeps every later query from
            // running against a table that is not there.
            if(!Database.DoesTableExist("pline"))
            {
                // Closes the phase before the early return so the opening call is always matched.
                HealthCheckerFeedback.LogPhaseEnd();
                return;
            }

            // Column names of pline. They decide which checks can run at all, and GetArrayIndex
            // gives each column's position so the main scan can read dates and allFields entries
            // by ordinal instead of by name.
            var fieldNames = Database.GetAllFieldNames("pline", "");

            // table(s) variables
            var fields = new List<string>();
            // Date columns for the age check, each stored as a pair of (ordinal in the main
            // reader, column name). The ordinal is GetArrayIndex plus one because the main query
            // selects recno ahead of all table columns. For example, a column at index 3 in
            // fieldNames is read at ordinal 4.
            var dates = new List<KeyValuePair<int, string>>();
            // Every column the per-field switch knows about, in the same (ordinal, name) form as
            // dates. Unlike fields and dates, entries are added without any rule test; each switch
            // case checks its own rule before it reads the value, so this list only says which
            // columns exist.
            var allFields = new List<KeyValuePair<int, string>>();

            #region Field Validation Initialization

            // How the query statement is formed depends on the state of the following rules
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("id"))
                    fields.Add("id");
            // Each column joins fields only when the InvalidCharacters rule is on and the table
            // has that column. With the rule off, fields stays empty and the read test in the scan
            // does nothing for any row. The read test looks columns up by name, so no ordinal is
            // stored here.
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_line"))
                    fields.Add("pl_line");
            // pl_invqua, like the other numeric columns in this list, is also in allFields. A read
            // failure recorded for it on one row makes the switch skip its range checks for that
            // row only.
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_invqua"))
                    fields.Add("pl_invqua");
            // Columns are tested in the order they are added here, so that is also the order in
            // which read errors for one row are reported.
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_invpri"))
                    fields.Add("pl_invpri");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_disc"))
                    fields.Add("pl_disc");
            // pl_fcrate joins the read test here and gets its range check later from the allFields
            // entry further down.
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_fcrate"))
                    fields.Add("pl_fcrate");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_fcdec"))
                    fields.Add("pl_fcdec");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_fcval"))
                    fields.Add("pl_fcval");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_fcmval"))
                    fields.Add("pl_fcmval");
            // pl_vatctry and pl_vattype sit between pl_fcmval and pl_vatrate in allFields but are
            // not added here. Their values are only compared with fixed code lists in the switch
            // and are never read as text in the read test.
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_vatrate"))
                    fields.Add("pl_vatrate");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_netmass"))
                    fields.Add("pl_netmass");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_suppqty"))
                    fields.Add("pl_suppqty");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_ssdval"))
                    fields.Add("pl_ssdval");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_ssdfval"))
                    fields.Add("pl_ssdfval");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_avalue"))
                    fields.Add("pl_avalue");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_avat"))
                    fields.Add("pl_avat");
            // pl_mqty is read-tested here; its switch case treats out-of-range values as errors
            // rather than warnings.
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_mqty"))
                    fields.Add("pl_mqty");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_trvalue"))
                    fields.Add("pl_trvalue");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_vatval"))
                    fields.Add("pl_vatval");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_fcvat"))
                    fields.Add("pl_fcvat");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_dcline"))
                    fields.Add("pl_dcline");
            // pl_jlineid is only read-tested here. It has no case in the switch and is otherwise
            // checked only by the jcline orphan query, which looks for an id in jcline that
            // matches it.
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_jlineid"))
                    fields.Add("pl_jlineid");
            // pl_vatset1 and pl_vatset2 have the widest bounds of all the range checks; the read
            // test catches values the provider cannot convert at all.
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_vatset1"))
                    fields.Add("pl_vatset1");
            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                if(fieldNames.Contains("pl_vatset2"))
                    fields.Add("pl_vatset2");

            //Date Fields
            if (DoCheckRule(HealthCheckerRuleTypes.DateValidation))
                if(fieldNames.Contains("datecreated"))
                    dates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
            // Date columns are collected only under the DateValidation rule. Each one is later
            // checked on every row for a year before 1899, independently of the read test, which
            // never includes date columns.
            if (DoCheckRule(HealthCheckerRuleTypes.DateValidation))
                if(fieldNames.Contains("datemodified"))
                    dates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
            // sq_crdate and sq_amdate are only age-checked. They have no entry in allFields, so no
            // empty-value check applies to them.
            if (DoCheckRule(HealthCheckerRuleTypes.DateValidation))
                if(fieldNames.Contains("sq_crdate"))
                    dates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
            // With DateValidation off, dates stays empty and the date loop in the scan has nothing
            // to do.
            if (DoCheckRule(HealthCheckerRuleTypes.DateValidation))
                if(fieldNames.Contains("sq_amdate"))
                    dates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

            //All field that will be used for any validation
            if(fieldNames.Contains("id"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
            // datecreated and datemodified are in both dates and allFields. On one row the same
            // column can be checked for age and also for being empty or equal to VariantBlankDate.
            if(fieldNames.Contains("datecreated"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
            if(fieldNames.Contains("datemodified"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
            // state is used in two ways. Its allFields entry drives its own empty-value check, and
            // the scan reads it by name on every row to set isBlank.
            if(fieldNames.Contains("state"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
            // pl_line gets its lower and upper range checks from this entry; its bounds are
            // -999999 and 9999999.
            if(fieldNames.Contains("pl_line"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_line") + 1, "pl_line"));
            if(fieldNames.Contains("pl_invqua"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_invqua") + 1, "pl_invqua"));
            if(fieldNames.Contains("pl_invpri"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_invpri") + 1, "pl_invpri"));
            if(fieldNames.Contains("pl_disc"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_disc") + 1, "pl_disc"));
            if(fieldNames.Contains("pl_fcrate"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_fcrate") + 1, "pl_fcrate"));
            if(fieldNames.Contains("pl_fcdec"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_fcdec") + 1, "pl_fcdec"));
            if(fieldNames.Contains("pl_fcval"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_fcval") + 1, "pl_fcval"));
            if(fieldNames.Contains("pl_fcmval"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_fcmval") + 1, "pl_fcmval"));
            // pl_vatctry and pl_vattype are compared with fixed code lists rather than checked
            // against ranges.
            if(fieldNames.Contains("pl_vatctry"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_vatctry") + 1, "pl_vatctry"));
            // pl_vattype's allowed codes are C, F, N, P and R.
            if(fieldNames.Contains("pl_vattype"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_vattype") + 1, "pl_vattype"));
            if(fieldNames.Contains("pl_vatrate"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_vatrate") + 1, "pl_vatrate"));
            if(fieldNames.Contains("pl_netmass"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_netmass") + 1, "pl_netmass"));
            if(fieldNames.Contains("pl_suppqty"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_suppqty") + 1, "pl_suppqty"));
            if(fieldNames.Contains("pl_ssdval"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_ssdval") + 1, "pl_ssdval"));
            if(fieldNames.Contains("pl_ssdfval"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_ssdfval") + 1, "pl_ssdfval"));
            if(fieldNames.Contains("pl_avalue"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_avalue") + 1, "pl_avalue"));
            if(fieldNames.Contains("pl_avat"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_avat") + 1, "pl_avat"));
            if(fieldNames.Contains("pl_mqty"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_mqty") + 1, "pl_mqty"));
            if(fieldNames.Contains("pl_trvalue"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_trvalue") + 1, "pl_trvalue"));
            if(fieldNames.Contains("pl_vatval"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_vatval") + 1, "pl_vatval"));
            if(fieldNames.Contains("pl_fcvat"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_fcvat") + 1, "pl_fcvat"));
            // pl_dcline uses the same bounds as pl_line, -999999 to 9999999, and reports breaches
            // as errors.
            if(fieldNames.Contains("pl_dcline"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_dcline") + 1, "pl_dcline"));
            if(fieldNames.Contains("pl_vatset1"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_vatset1") + 1, "pl_vatset1"));
            if(fieldNames.Contains("pl_vatset2"))
                allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pl_vatset2") + 1, "pl_vatset2"));

            #endregion


            #region Data Verification

            /***************************************************************************************************************
            **
            ** INVALID CHARCATER CHECK
            **
            ***************************************************************************************************************/
            if (fields.Count > 0
                || dates.Count > 0
                || allFields.Count > 0)
            {
                // The scan runs when any of the three lists has entries. allFields is filled
                // without any rule test, so the scan runs whenever the table has at least one
                // listed column, even with every rule turned off. In that case each row is read
                // but nothing is logged.
                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                // Starts a timing entry under the same key as the LogEndTime after the scan, which
                // is reached even when the reader comes back null.
                HealthCheckerFeedback.LogStartTime("DHC.Table.pline,Summary,Invalid values");

                // One pass over the whole table feeds every per-field check. RecNo() is selected
                // first as recno, which moves every table column one ordinal to the right; that is
                // why dates and allFields store index plus one. A null reader leaves the scan out,
                // and the timing entry is still closed.
                using (var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM pline", "pline", ""))
                {
                    // GetDataReader can hand back null here, and the code copes with that by
                    // skipping the row loop.
                    if (reader != null)
                    {
                        // Progress counter for the read test. It advances once per field read
                        // rather than once per record, and it is carried across rows.
                        int intStatusRecordCounter = 0;
                        // Stays true until the first finding of this scan is logged and is false
                        // from then on, across all later rows. It is passed to the read-test
                        // errors and to the switch findings, each of which clears it after
                        // logging.
                        bool firstError = true;
                        // Number of progress batches announced so far; it is used only in the
                        // progress message text.
                        int batchNo = 0;
                        // Receives each value read as text. Only whether the read throws matters;
                        // the text itself is not used after it is assigned.
                        string columnData = string.Empty;
                        // Cancellation is tested before each row is read. A cancelled run stops
                        // between rows and still closes the reader and the timing entry.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Columns whose read threw InvalidOperationException on this row. The
                            // switch skips them so that a value the provider cannot convert is not
                            // read a second time. The list is rebuilt for each row, so a failure
                            // on one row does not affect the next.
                            var columnDataTypeMismatchList = new List<string>();

                            #region Check fields for invalid characters

                            // Check fields for invalid characters 
                            foreach (var field in fields)
                            {
                                // Calling ToString on the indexer forces the provider to turn the
                                // stored value into a .NET value. That is the point where a
                                // numeric value too large for its column fails.
                                try
                                {
                                    columnData = reader[field].ToString();
                                }
                                catch (InvalidOperationException ex1)
                                {
                                    //The provider could not determine the Decimal value
                                    if(ex1.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pline", reader, "Cannot read value from 'pline." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("pline", reader, "Cannot read value from 'pline." + field + "'. Reason: "+ ex1.Message+".", "id", "Id", firstError);
                                    // Only InvalidOperationException marks the column as
                                    // unreadable for the rest of the row. The error text depends
                                    // on the provider message. If it starts with the Decimal text,
                                    // the error says the value is probably too large for the
                                    // field; otherwise the provider's own message is quoted.
                                    columnDataTypeMismatchList.Add(field);
                                    // Clears the first-finding flag after the read error above has
                                    // been logged.
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, but the
                                    // column is not added to the mismatch list. The switch will
                                    // therefore still try to read that column for this row.
                                    HealthCheckerFeedback.LogTableError("pline", reader, "Cannot read value from 'pline."+ field + "'. Reason: " + ex.Message + ".", "id", "Id", firstError);
                                    firstError = false;
                                }

                                // Example: with all 24 listed columns present, each row adds 24
                                // reads. The 100000th read then falls in row 4167, where batch 1
                                // is announced and the counter starts again from 0.
                                intStatusRecordCounter++;
                                if (intStatusRecordCounter == 100000)
                                {
                                    // batchNo only grows, so the messages read batch 1, batch 2
                                    // and so on until the scan ends.
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNo}");
                                    intStatusRecordCounter = 0;
                                }   
                            }

                            #endregion


                            #region Date Check

                            // Check date fields.
                            foreach (var date in dates)
                            {
                                // Null dates are skipped. A present date is read by the ordinal
                                // stored with it, so the +1 offset from the recno column must stay
                                // in step with the query.
                                if (!reader.IsDBNull(date.Key))
                                {
                                    // Dates from 1899 onward pass without a finding. Example:
                                    // 15/06/1850 gives a warning, while 31/12/1700 gives an error
                                    // because it falls before 1753.
                                    if (reader.GetDateTime(date.Key).Year < 1899)
                                    {
                                        // The date is read a second time here so it can be shown
                                        // in dd/MM/yyyy form in the message.
                                        var dataTime = reader.GetDateTime(date.Key);
                                        // The 1753 boundary decides between error and warning.
                                        // Both calls pass true instead of firstError and leave
                                        // firstError unchanged.
                                        if (dataTime.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("pline", reader, $"Invalid date '{dataTime:dd/MM/yyyy}' in field '{date.Value}'. Cannot have a " + $"date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("pline", reader, $"Suspect date '{dataTime:dd/MM/yyyy}' in field '{date.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            #endregion
                            
                            //Determine line state 
                            bool isBlank = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            //Validate fields
                            foreach (var item in allFields)
                            {
                                // isBlank is set just above when the state column reads as the
                                // text 2. It only affects the four empty-value cases, turning
                                // their errors into warnings. The Contains test keeps a table
                                // without a state column from failing on the name lookup. Columns
                                // that failed the read test on this row are skipped entirely.
                                if (!columnDataTypeMismatchList.Contains(item.Value))
                                {
                                    // Each case reads its column by the ordinal stored in
                                    // allFields and checks its own rule first. A column name in
                                    // allFields with no matching case would simply be ignored.
                                    switch (item.Value)
                                    {

                                        case "id":
                                            // The id checks below run only when ValueIsRequired is
                                            // on.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueIsRequired))
                                            {
                                                // Operator precedence groups this test as null OR
                                                // (zero AND not pre-migration). A null id is flagged
                                                // in every mode, while an id of 0 is flagged only in
                                                // a normal health check. Example: in a pre-migration
                                                // run, an id of 0 passes and a null id is still
                                                // reported.
                                                if (reader.IsDBNull(item.Key) 
                                                    || reader.GetDecimalSafe(item.Key) == 0
                                                    && !IsPreMigrationHealthCheck)
                                                {
                                                    // On a row whose state reads as 2, the empty id is
                                                    // logged as a warning; on any other row it is an
                                                    // error. The message text is the same either way.
                                                    if (isBlank) 
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.id' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.id' value is empty but should have a value", "id", "Id", firstError);
                                                    // Clears the first-finding flag after the empty-id
                                                    // finding has been logged.
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueIsRequired))
                                            {
                                                // A null value, or one equal to VariantBlankDate,
                                                // counts as an empty creation date. The comparison
                                                // is exact, so any other date, however old, passes
                                                // here and is left to the age check.
                                                if (reader.IsDBNull(item.Key) 
                                                    || reader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    // As with id, the isBlank row state changes only the
                                                    // severity, not the message.
                                                    if (isBlank) 
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.datecreated' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueIsRequired))
                                            {
                                                // datemodified uses the same empty test as
                                                // datecreated: null or exactly VariantBlankDate.
                                                if (reader.IsDBNull(item.Key) 
                                                    || reader.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isBlank) 
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.datemodified' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueIsRequired))
                                            {
                                                // state is read as a 16-bit integer, and null or 0
                                                // counts as empty. This case reads by ordinal, while
                                                // isBlank read the same column by name and compared
                                                // its text.
                                                if (reader.IsDBNull(item.Key) 
                                                    || reader.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (isBlank) 
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.state' value is empty but should have a value", "id", "Id", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.state' value is empty but should have a value", "id", "Id", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        case "pl_line":
                                            // Every range case follows one pattern. Each bound is
                                            // its own rule, a null value skips the check, and a
                                            // value of exactly 0 is never reported. Example for
                                            // pl_line: -1000000 is below -999999 and logged as an
                                            // error, 9999999 passes, and 10000000 is above the
                                            // maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    // The decimal read here is used only for the zero
                                                    // test and for the message. The bound comparison
                                                    // itself is delegated to FieldValueIsLess with the
                                                    // column ordinal.
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_line' value '{dataValue}' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // The upper bound is a separate rule. Turning off
                                            // ComparisonNotLess leaves this check in place, and
                                            // the reverse is also true.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(9999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_line' value '{dataValue}' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_invqua":
                                            // pl_invqua is allowed -99999999 to 999999999, and a
                                            // breach is logged as an error. Example: -100000000 is
                                            // reported and -99999999 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-99999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_invqua' value '{dataValue}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_invqua' value '{dataValue}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_invpri":
                                            // pl_invpri is allowed -999999999 to 9999999999, and a
                                            // breach is an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_invpri' value '{dataValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    // 9999999999 is beyond int range, so the literal is
                                                    // a long and the decimal(long) constructor is used;
                                                    // the value is exact.
                                                    var max = new decimal(9999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_invpri' value '{dataValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_disc":
                                            // pl_disc findings are warnings worded as expected
                                            // limits rather than allowed ones. The range is -9999
                                            // to 99999, so 100000 is reported and 99999 is not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-9999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_disc' value '{dataValue}' is less than the expected minimum value '-9999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(99999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_disc' value '{dataValue}' is greater than the expected maximum value '99999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_fcrate":
                                            // pl_fcrate is checked against -9999999999 to
                                            // 99999999999 and reported as a warning. Example:
                                            // 100000000000 exceeds the maximum, and 0 is skipped
                                            // by the zero test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-9999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_fcrate' value '{dataValue}' is less than the expected minimum value '-9999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_fcrate' value '{dataValue}' is greater than the expected maximum value '99999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_fcdec":
                                            // pl_fcdec must lie from 0 to 9, and a breach is an
                                            // error. Because 0 itself is never tested, the lower
                                            // check only catches negatives such as -1. The upper
                                            // check catches 10 and above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(0);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_fcdec' value '{dataValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(9);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_fcdec' value '{dataValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_fcval":
                                            // pl_fcval shares pl_fcrate's bounds, -9999999999 to
                                            // 99999999999, but reports breaches as errors instead
                                            // of warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-9999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_fcval' value '{dataValue}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_fcval' value '{dataValue}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_fcmval":
                                            // pl_fcmval uses the same bounds and the same error
                                            // severity as pl_fcval.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-9999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_fcmval' value '{dataValue}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_fcmval' value '{dataValue}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_vatctry":
                                            // Only the exact strings H, N, R and U are accepted,
                                            // using case-sensitive string equality on what
                                            // GetStringSafe returns. Any other value is a warning,
                                            // and a null value is not checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PredefinedValues))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetStringSafe(item.Key);
                                                    if (dataValue != "H" && dataValue != "N" && dataValue != "R" && dataValue != "U")
                                                    {
                                                        // ToKeyDisplayText formats the rejected value for
                                                        // display in the message text.
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Unrecognized code '{dataValue.ToKeyDisplayText()}' in field 'pline.{item.Value}'. Recognized codes are 'H, N, R, U'", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_vattype":
                                            // pl_vattype accepts P, N, F, R and C, and anything
                                            // else is a warning. The message lists the codes in
                                            // alphabetical order, which differs from the order
                                            // they are tested in.
                                            if (DoCheckRule(HealthCheckerRuleTypes.PredefinedValues))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetStringSafe(item.Key);
                                                    if (dataValue != "P" && dataValue != "N" && dataValue != "F" && dataValue != "R" && dataValue != "C")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Unrecognized code '{dataValue.ToKeyDisplayText()}' in field 'pline.{item.Value}'. Recognized codes are 'C, F, N, P, R'", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_vatrate":
                                            // pl_vatrate is expected between -9999 and 99999, the
                                            // same limits as pl_disc. Breaches are warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-9999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_vatrate' value '{dataValue}' is less than the expected minimum value '-9999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(99999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_vatrate' value '{dataValue}' is greater than the expected maximum value '99999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_netmass":
                                            // pl_netmass is expected between -99999999999 and
                                            // 999999999999. Example: 1000000000000 is reported as
                                            // a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_netmass' value '{dataValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(999999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_netmass' value '{dataValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_suppqty":
                                            // pl_suppqty shares pl_netmass's bounds and warning
                                            // severity.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_suppqty' value '{dataValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(999999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_suppqty' value '{dataValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_ssdval":
                                            // pl_ssdval uses the same twelve-digit upper bound as
                                            // pl_netmass and reports warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_ssdval' value '{dataValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(999999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_ssdval' value '{dataValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_ssdfval":
                                            // pl_ssdfval has narrower bounds, -9999999999 to
                                            // 99999999999, and reports breaches as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-9999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_ssdfval' value '{dataValue}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_ssdfval' value '{dataValue}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_avalue":
                                            // pl_avalue is expected between -99999999999 and
                                            // 999999999999, and breaches are warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_avalue' value '{dataValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(999999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_avalue' value '{dataValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_avat":
                                            // pl_avat uses the same bounds and severity as
                                            // pl_avalue.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_avat' value '{dataValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(999999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_avat' value '{dataValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_mqty":
                                            // pl_mqty is allowed -99999999 to 999999999, matching
                                            // pl_invqua, and breaches are errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-99999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_mqty' value '{dataValue}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_mqty' value '{dataValue}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_trvalue":
                                            // pl_trvalue is expected between -999999999 and
                                            // 9999999999, and breaches are warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_trvalue' value '{dataValue}' is less than the expected minimum value '-999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(9999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_trvalue' value '{dataValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_vatval":
                                            // pl_vatval uses pl_trvalue's bounds, also as
                                            // warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_vatval' value '{dataValue}' is less than the expected minimum value '-999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(9999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_vatval' value '{dataValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_fcvat":
                                            // pl_fcvat is allowed -9999999999 to 99999999999, the
                                            // same limits as the other fc value columns, and
                                            // breaches are errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-9999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_fcvat' value '{dataValue}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(99999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_fcvat' value '{dataValue}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_dcline":
                                            // pl_dcline repeats pl_line's limits. Example:
                                            // 10000000 is reported as above 9999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_dcline' value '{dataValue}' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(9999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Field 'pline.pl_dcline' value '{dataValue}' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_vatset1":
                                            // pl_vatset1 is expected between -999999999999 and
                                            // 9999999999999, the widest range in this method, and
                                            // breaches are warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-999999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_vatset1' value '{dataValue}' is less than the expected minimum value '-999999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(9999999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_vatset1' value '{dataValue}' is greater than the expected maximum value '9999999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pl_vatset2":
                                            // pl_vatset2 uses exactly the same bounds and severity
                                            // as pl_vatset1.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotLess))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var min = new decimal(-999999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsLess(item.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_vatset2' value '{dataValue}' is less than the expected minimum value '-999999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComparisonNotGreater))
                                            {
                                                if (!reader.IsDBNull(item.Key))
                                                {
                                                    var dataValue = reader.GetDecimalSafe(item.Key);
                                                    var max = new decimal(9999999999999);
                                                    if (dataValue != 0 && reader.FieldValueIsGreater(item.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pline", reader, $"Field 'pline.pl_vatset2' value '{dataValue}' is greater than the expected maximum value '9999999999999' for this field", "id", "Id", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed explicitly after the loop, whether the loop ended
                        // at the last row or on cancellation. The using block then disposes it.
                        reader.Close();
                    }
                }

                // Closes the timing entry for the scan, even when the scan was skipped because the
                // reader was null.
                HealthCheckerFeedback.LogEndTime("DHC.Table.pline,Summary,Invalid values");
            }

            /***************************************************************************************************************
            **
            ** DUPLICATE KEY CHECK
            **
            ***************************************************************************************************************/
            if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityDuplicateKey))
            {
                // Timing for duplicates starts and ends whenever the rule is on. This holds even
                // when cancellation, pre-migration mode or a missing id column leaves the query
                // out.
                HealthCheckerFeedback.LogStartTime("DHC.Table.pline,Summary,Duplicates");

                // Cancellation is checked once here; once the duplicate query starts, its rows are
                // read to the end.
                if (!HealthCheckerFeedback.Result.ProcessCancelled)
                {

                    // no need for duplicate check when doing a pre migration health check
                    if (!IsPreMigrationHealthCheck)
                        if(fieldNames.Contains("id"))
                        {
                            // The duplicate query needs the id column and is skipped in
                            // pre-migration runs.
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The query groups by id and keeps only values that occur more than
                            // once. Each duplicated id is reported once, however many rows share
                            // it. For example, three rows with id 42 give one result row with a
                            // count of 3, and so one error.
                            using (OleDbDataReader reader = Database.GetDataReader(@"SELECT id, count(*) FROM pline GROUP BY id HAVING count(*) > 1", "pline", ""))
                            {
                                if (reader != null)
                                {
                                    // The last argument of each error is true for the first result
                                    // row. Because the counter wraps at 100000, it is also true
                                    // for rows 100001, 200001 and so on.
                                    var intStatusRecordCounter = 0;
                                    // No cancellation test is made inside this loop.
                                    while (reader.Read())
                                    {
                                        // GetExpression("id") supplies the duplicated value shown
                                        // in the message.
                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", (intStatusRecordCounter == 0));
                                        intStatusRecordCounter++;
                                        // Resetting to 0 is what makes the next result row count
                                        // as a first row again.
                                        if (intStatusRecordCounter == 100000)
                                            intStatusRecordCounter = 0;
                                    }
                                    // The reader is closed before the using block disposes it.
                                    reader.Close();
                                }
                            }
                        }
                }

                HealthCheckerFeedback.LogEndTime("DHC.Table.pline,Summary,Duplicates");
            }

            /***************************************************************************************************************
            **
            ** PARENT/CHILDREN - Referential Integrity Violation Check
            **
            ***************************************************************************************************************/
            if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityOrphans))
            {
                // pline (Child) - to -> ppurch (Parent)
                if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    if(fieldNames.Contains("pl_ancode"))
                    {
                        // Each orphan check below needs its key columns in pline and checks for
                        // cancellation before it starts. Each one has its own timing entry, opened
                        // here and closed after its query even when the parent table lacks the key
                        // column.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pline,ppurch,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Holds the columns of ppurch, the parent table. The orphan query runs
                        // only if ppurch has pp_acode to join on.
                        var childfieldNames = Database.GetAllFieldNames("ppurch", "pline");
                        if(childfieldNames.Contains("pp_acode"))
                        {
                            // The LEFT OUTER JOIN keeps every pline row. IsNull(parent.pp_acode)
                            // then keeps only rows with no ppurch match, and the blank test
                            // exempts rows that carry no code at all. In Visual FoxPro SQL, ==
                            // compares strings exactly rather than by prefix. recno is selected
                            // first, as in the main scan.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pline child LEFT OUTER JOIN ppurch parent on child.pl_ancode == parent.pp_acode where IsNull(parent.pp_acode) and (child.pl_ancode != \"\") ", "pline", ""))
                            {
                                if (reader != null)
                                {
                                    var intStatusRecordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // One error is logged per orphaned pline row, showing the
                                        // unmatched pl_ancode. The last argument is true for
                                        // result row 1 and again after each wrap of the counter at
                                        // 100000.
                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '{reader["pl_ancode"].ToKeyDisplayText()}'", "id", "Id", (intStatusRecordCounter == 0));
                                        intStatusRecordCounter++;
                                        if (intStatusRecordCounter == 100000)
                                            intStatusRecordCounter = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        // Closes this check's timing entry whether or not its query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pline,ppurch,Orphans");
                    }

                // pline (Child) - to -> zxchg (Parent)
                if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    if(fieldNames.Contains("pl_fcurr"))
                    {
                        // This check matches pl_fcurr against xc_curr in zxchg and follows the
                        // same pattern as the ppurch check.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pline,zxchg,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var childfieldNames = Database.GetAllFieldNames("zxchg", "pline");
                        if(childfieldNames.Contains("xc_curr"))
                        {
                            // A blank pl_fcurr is exempt; any other value with no equal xc_curr in
                            // zxchg is reported.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pline child LEFT OUTER JOIN zxchg parent on child.pl_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.pl_fcurr != \"\") ", "pline", ""))
                            {
                                if (reader != null)
                                {
                                    var intStatusRecordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // The message shows the unmatched currency code from
                                        // pl_fcurr.
                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{reader["pl_fcurr"].ToKeyDisplayText()}'", "id", "Id", (intStatusRecordCounter == 0));
                                        intStatusRecordCounter++;
                                        if (intStatusRecordCounter == 100000)
                                            intStatusRecordCounter = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pline,zxchg,Orphans");
                    }

                // pline (Child) - to -> cname (Parent)
                if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    if(fieldNames.Contains("pl_cnref"))
                    {
                        // This check matches pl_cnref against cn_ref in cname.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pline,cname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var childfieldNames = Database.GetAllFieldNames("cname", "pline");
                        if(childfieldNames.Contains("cn_ref"))
                        {
                            // Rows with an empty pl_cnref are exempt. The others must find an
                            // exactly equal cn_ref in cname.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pline child LEFT OUTER JOIN cname parent on child.pl_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.pl_cnref != \"\") ", "pline", ""))
                            {
                                if (reader != null)
                                {
                                    var intStatusRecordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // One error per pline row whose pl_cnref has no match in
                                        // cname.
                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Referential integrity issue. No matching record can be found in 'cname' for foreign key '{reader["pl_cnref"].ToKeyDisplayText()}'", "id", "Id", (intStatusRecordCounter == 0));
                                        intStatusRecordCounter++;
                                        if (intStatusRecordCounter == 100000)
                                            intStatusRecordCounter = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pline,cname,Orphans");
                    }

                // pline (Child) - to -> jchead (Parent)
                if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    if(fieldNames.Contains("pl_jcstdoc") && fieldNames.Contains("pl_jphase"))
                    {
                        // This check needs both halves of the composite key in pline, and the
                        // parent check needs both jh_cstdoc and jh_phase in jchead.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pline,jchead,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var childfieldNames = Database.GetAllFieldNames("jchead", "pline");
                        if(childfieldNames.Contains("jh_cstdoc") && childfieldNames.Contains("jh_phase"))
                        {
                            // Concatenating pl_jcstdoc and pl_jphase joins on both parts at once.
                            // A row is exempt only when both parts are blank, so a document with
                            // an empty phase is still checked. The IsNull test on jh_cstdoc is
                            // enough to detect a missing parent, because a matched row always has
                            // that column.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pline child LEFT OUTER JOIN jchead parent on child.pl_jcstdoc+child.pl_jphase == parent.jh_cstdoc+parent.jh_phase where IsNull(parent.jh_cstdoc) and (child.pl_jcstdoc != \"\" or child.pl_jphase != \"\") ", "pline", ""))
                            {
                                if (reader != null)
                                {
                                    var intStatusRecordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // The message shows both key parts joined by a vertical
                                        // bar.
                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Referential integrity issue. No matching record can be found in 'jchead' for foreign key '{reader["pl_jcstdoc"].ToKeyDisplayText()}|{reader["pl_jphase"].ToKeyDisplayText()}'", "id", "Id", (intStatusRecordCounter == 0));
                                        intStatusRecordCounter++;
                                        if (intStatusRecordCounter == 100000)
                                            intStatusRecordCounter = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pline,jchead,Orphans");
                    }

                // pline (Child) - to -> jcline (Parent)
                if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    if(fieldNames.Contains("pl_jlineid"))
                    {
                        // This check needs pl_jlineid in pline and an id column in jcline.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pline,jcline,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var childfieldNames = Database.GetAllFieldNames("jcline", "pline");
                        if(childfieldNames.Contains("id"))
                        {
                            // The key here is numeric, so the exemption is a value of 0 rather
                            // than an empty string. Example: pl_jlineid 57 with no jcline row
                            // whose id is 57 is reported.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pline child LEFT OUTER JOIN jcline parent on child.pl_jlineid == parent.id where IsNull(parent.id) and (child.pl_jlineid != 0) ", "pline", ""))
                            {
                                if (reader != null)
                                {
                                    var intStatusRecordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // The message shows the unmatched pl_jlineid value.
                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Referential integrity issue. No matching record can be found in 'jcline' for foreign key '{reader["pl_jlineid"].ToKeyDisplayText()}'", "id", "Id", (intStatusRecordCounter == 0));
                                        intStatusRecordCounter++;
                                        if (intStatusRecordCounter == 100000)
                                            intStatusRecordCounter = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pline,jcline,Orphans");
                    }

                // pline (Child) - to -> phead (Parent)
                if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    if(fieldNames.Contains("pl_account") && fieldNames.Contains("pl_trref"))
                    {
                        // This check needs pl_account and pl_trref in pline, and ph_account and
                        // ph_trref in phead.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pline,phead,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var childfieldNames = Database.GetAllFieldNames("phead", "pline");
                        if(childfieldNames.Contains("ph_account") && childfieldNames.Contains("ph_trref"))
                        {
                            // As with jchead, the account and reference are concatenated on both
                            // sides, so both must match together. A row is exempt only when both
                            // are blank.
                            using (OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pline child LEFT OUTER JOIN phead parent on child.pl_account+child.pl_trref == parent.ph_account+parent.ph_trref where IsNull(parent.ph_account) and (child.pl_account != \"\" or child.pl_trref != \"\") ", "pline", ""))
                            {
                                if (reader != null)
                                {
                                    var intStatusRecordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // The message shows account and reference joined by a
                                        // vertical bar.
                                        HealthCheckerFeedback.LogTableError("pline", reader, $"Referential integrity issue. No matching record can be found in 'phead' for foreign key '{reader["pl_account"].ToKeyDisplayText()}|{reader["pl_trref"].ToKeyDisplayText()}'", "id", "Id", (intStatusRecordCounter == 0));
                                        intStatusRecordCounter++;
                                        if (intStatusRecordCounter == 100000)
                                            intStatusRecordCounter = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pline,phead,Orphans");
                    }


                HealthCheckerFeedback.LogEndTime("DHC.Table.pline,Orphans");

            }

            #endregion

            // Closes the phase opened at the start. It is reached after all checks, including when
            // cancellation left some of them out.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
