/*
 * Scans the pline table of a SQL Server company database and reports problems through
 * Feedback.HealthCheckerFeedback as table errors or warnings. ValidateTable_pline reads the
 * table's column names and builds three lists: columns to read, columns to date-check and columns
 * to value-check, each gated by DoCheckRule for its rule type. It then streams each row through
 * one SELECT * reader. After that pass it runs a grouped query for repeated id values and LEFT
 * OUTER JOIN queries for pline rows whose keys have no parent row in six other tables.
 * Result.ProcessCancelled is tested before each pass and before each row, and isFirstRecordInTable
 * is carried through the row checks and cleared by the first issue it flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Feedback = Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the pline checks in a fixed order: phase start, the row-by-row value pass, the
        /// duplicate pass, the orphan passes, then phase end. LogPhaseStart and LogPhaseEnd wrap
        /// the whole body, so they stay paired even when the table does not exist and nothing else
        /// runs. Each group of checks asks DoCheckRule about its own rule type, so turning one rule
        /// off silences only that group and leaves the other passes unchanged.
        /// </summary>
        private void ValidateTable_pline()
        {
            // Phase feedback display start
//********************************************************************** 
            Feedback.HealthCheckerFeedback.LogPhaseStart("Table pline", "pline", "PIR Lines Detail");
//********************************************************************** 


            // If the table exists
            if (Database.DoesTableExist("pline"))
            {
                // Get the available fields
                string[] fields = Database.GetAllFieldNames("pline");

                // Get the valid field names
                List<string> validFields = new List<string>();

                // A column joins validFields only when the NullCheck rule is enabled and the
                // column exists. Contains here is LINQ's Enumerable.Contains on a string array,
                // which uses the default case-sensitive comparer, so a column reported as 'ID'
                // would not match 'id'. Columns in validFields are only read and turned into text
                // in the row loop, where a failed read is logged and can exclude the column from
                // that row's value checks.
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("id")) validFields.Add("id");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_line")) validFields.Add("pl_line");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_invqua")) validFields.Add("pl_invqua");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_invpri")) validFields.Add("pl_invpri");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_disc")) validFields.Add("pl_disc");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_fcrate")) validFields.Add("pl_fcrate");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_fcdec")) validFields.Add("pl_fcdec");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_fcval")) validFields.Add("pl_fcval");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_fcmval")) validFields.Add("pl_fcmval");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_vatrate")) validFields.Add("pl_vatrate");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_netmass")) validFields.Add("pl_netmass");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_suppqty")) validFields.Add("pl_suppqty");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_ssdval")) validFields.Add("pl_ssdval");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_ssdfval")) validFields.Add("pl_ssdfval");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_avalue")) validFields.Add("pl_avalue");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_avat")) validFields.Add("pl_avat");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_mqty")) validFields.Add("pl_mqty");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_trvalue")) validFields.Add("pl_trvalue");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_vatval")) validFields.Add("pl_vatval");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_fcvat")) validFields.Add("pl_fcvat");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_dcline")) validFields.Add("pl_dcline");
                // pl_jlineid is read here but is not in blankFields and has no switch case, so its
                // only other use in this method is as the foreign key of the jcline orphan check.
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_jlineid")) validFields.Add("pl_jlineid");
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_vatset1")) validFields.Add("pl_vatset1");
                // With NullCheck enabled and every listed column present, validFields holds 24
                // names. That count sets how fast the progress counter in the row loop reaches
                // 100000, since it advances once per read, not once per row.
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.NullCheck))
                    if (fields.Contains("pl_vatset2")) validFields.Add("pl_vatset2");

                // Get special fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Date columns are kept as pairs of reader ordinal and name. The key from
                // GetArrayIndex is passed straight to IsDBNull and GetDateTime on the SELECT *
                // reader, so it must equal the column's position in that result set.
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.InvalidDateCheck))
                    if (fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.InvalidDateCheck))
                    if (fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.InvalidDateCheck))
                    if (fields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                // sq_crdate and sq_amdate get only the old-date check. Unlike datecreated and
                // datemodified they are not added to blankFields below, so a null or blank value
                // in them is never reported by this method.
                if(DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.InvalidDateCheck))
                    if (fields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // Get the fields to check for blank or out of range values
                List<KeyValuePair<int, string>> blankFields = new List<KeyValuePair<int, string>>();
                // id, datecreated, datemodified and state are added whenever they exist, with no
                // DoCheckRule gate at this point; their checks are gated later by the
                // TableSpecificCode rule inside the switch. Every entry in this list needs a
                // matching switch case to have any effect, because the switch has no default
                // branch.
                if (fields.Contains("id")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id")); // Mandatory check on the primary key fields
                // datecreated and datemodified can sit in both lists at once: the dateFields entry
                // reports very old dates, while this entry reports null values or values equal to
                // VariantBlankDate.
                if (fields.Contains("datecreated")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated")); // Mandatory check on the audit fields
                if (fields.Contains("datemodified")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified")); // Mandatory check on the audit fields
                // state is both a checked column and the source of the deleted-row flag that every
                // mandatory-field case reads.
                if (fields.Contains("state")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state")); // Mandatory check on the audit fields
                // The pl_ columns from here on are value-checked in the switch whether or not
                // NullCheck is on. This list adds pl_vatctry and pl_vattype, which are never read
                // in validFields, and leaves out pl_jlineid, which is.
                if (fields.Contains("pl_line")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_line"), "pl_line"));
                if (fields.Contains("pl_invqua")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_invqua"), "pl_invqua"));
                if (fields.Contains("pl_invpri")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_invpri"), "pl_invpri"));
                if (fields.Contains("pl_disc")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_disc"), "pl_disc"));
                if (fields.Contains("pl_fcrate")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_fcrate"), "pl_fcrate"));
                if (fields.Contains("pl_fcdec")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_fcdec"), "pl_fcdec"));
                if (fields.Contains("pl_fcval")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_fcval"), "pl_fcval"));
                if (fields.Contains("pl_fcmval")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_fcmval"), "pl_fcmval"));
                // pl_vatctry and pl_vattype are the two columns here whose cases compare text
                // codes rather than numeric ranges.
                if (fields.Contains("pl_vatctry")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_vatctry"), "pl_vatctry"));
                if (fields.Contains("pl_vattype")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_vattype"), "pl_vattype"));
                if (fields.Contains("pl_vatrate")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_vatrate"), "pl_vatrate"));
                if (fields.Contains("pl_netmass")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_netmass"), "pl_netmass"));
                if (fields.Contains("pl_suppqty")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_suppqty"), "pl_suppqty"));
                if (fields.Contains("pl_ssdval")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_ssdval"), "pl_ssdval"));
                if (fields.Contains("pl_ssdfval")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_ssdfval"), "pl_ssdfval"));
                if (fields.Contains("pl_avalue")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_avalue"), "pl_avalue"));
                if (fields.Contains("pl_avat")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_avat"), "pl_avat"));
                if (fields.Contains("pl_mqty")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_mqty"), "pl_mqty"));
                if (fields.Contains("pl_trvalue")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_trvalue"), "pl_trvalue"));
                if (fields.Contains("pl_vatval")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_vatval"), "pl_vatval"));
                if (fields.Contains("pl_fcvat")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_fcvat"), "pl_fcvat"));
                if (fields.Contains("pl_dcline")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_dcline"), "pl_dcline"));
                if (fields.Contains("pl_vatset1")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_vatset1"), "pl_vatset1"));
                if (fields.Contains("pl_vatset2")) blankFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pl_vatset2"), "pl_vatset2"));

                // Are there fields to check
                if (validFields.Count > 0 || dateFields.Count > 0 || blankFields.Count > 0)
                {
                    // Create a feedback line for every table examined.
                    //********************************************************************** 
                    Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This LogStartTime pairs with the LogEndTime after the using block. The end
                    // entry is written even when the reader is null or the loop stops on
                    // cancellation, so each start entry here gets a matching end entry.
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.pline," + "Summary" + ",Invalid values");
                    //********************************************************************** 

                    using (SqlDataReader results = Database.GetDataReader("SELECT * FROM [pline]", "pline"))
                    {
                        // A null reader skips the whole row pass. The phase then shows only its
                        // message and its start and end time entries, with no table issues.
                        if (results != null)
                        {
                            // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                            int batchCheckCounter = 0;
                            // fullRecordBatchCounter numbers the progress messages: 1 for the
                            // first 100000 reads, 2 for the next 100000, and so on. It is never
                            // reset during this pass.
                            var fullRecordBatchCounter = 0;

                            // Summary Counters
                            bool isFirstRecordInTable = true;

                            // Receives the text of each successful read and is overwritten on
                            // every read. It is declared outside the loop, so it keeps the last
                            // value read between rows.
                            string tableFieldValue = string.Empty;

                            // Cancellation is tested before each Read, so a cancel request stops
                            // the scan between rows and never partway through one. Issues already
                            // logged for earlier rows remain. Rows come back in whatever order
                            // SELECT * yields them, since the query has no ORDER BY.
                            while ((!Feedback.HealthCheckerFeedback.Result.ProcessCancelled) && results.Read())
                            {
                                // Collects, for this row only, the names of columns whose read
                                // threw InvalidOperationException, so the switch below skips them
                                // rather than reading the same value again with a typed getter. A
                                // new list per row means a failure in one row does not suppress
                                // checks on the next row.
                                List<string> excludeFieldList = new List<string>(); 

                                // Each read fetches the column by name and calls ToString. The
                                // text is not examined afterwards, so what matters is whether the
                                // read throws. A null column comes back as DBNull, whose ToString
                                // gives an empty string without error.
                                foreach (var field in validFields)
                                {
                                    try
                                    {
                                        tableFieldValue = results[field].ToString();
                                    }
                                    catch (System.InvalidOperationException ex)
                                    {
                                        // The overflow case is spotted only by the exact English
                                        // start of the exception message. A localised or reworded
                                        // message falls through to the generic text in the else
                                        // branch. Both branches log an error for the row, never a
                                        // warning, and both add the field to excludeFieldList
                                        // below.
                                        if(ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Cannot read value from 'pline." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstRecordInTable);
                                        else
                                            Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Cannot read value from 'pline." + field + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstRecordInTable);
                                        
                                        // Only this catch adds the field to excludeFieldList. A
                                        // field that fails with any other exception type is logged
                                        // by the next catch but still goes through its switch case
                                        // below in the same row.
                                        excludeFieldList.Add(field);
                                        // Once any issue has been logged for the table, later
                                        // calls in the row pass get false for the isFirst
                                        // argument. It is cleared only when something is logged,
                                        // so the first reported issue is the one that gets true.
                                        isFirstRecordInTable=false;
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // Reads that fail with any other exception are logged with
                                        // the exception message added. Unlike the branch above,
                                        // the field is not excluded, so its range or code check
                                        // still runs for this row.
                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Cannot read value from 'pline." + field + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstRecordInTable);
                                        isFirstRecordInTable=false;
                                    }

                                    // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                    batchCheckCounter++;
                                    // The counter counts reads, not rows. With all 24 read columns
                                    // present, 4166 rows make 99984 reads, so the first batch
                                    // message is written partway through row 4167, after its
                                    // sixteenth read. With no read columns the counter never moves
                                    // and no batch messages appear.
                                    if (batchCheckCounter == 100000)
                                    {
                                        // Incremented before the message is built, so the first
                                        // message reads batch 1 and the numbering has no batch 0.
                                        fullRecordBatchCounter++;
//********************************************************************** 
                                        Feedback.HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", fullRecordBatchCounter));
//********************************************************************** 
                                        batchCheckCounter = 0;
                                    }
                                }

                                #region Dates

                                // Date checks run on every row for each date column chosen under
                                // the InvalidDateCheck rule. They do not consult excludeFieldList,
                                // which only ever holds names from validFields.
                                foreach (KeyValuePair<int, string> pair in dateFields)
                                {
                                    // Only non-null dates before year 1899 are looked at further,
                                    // so 31/12/1898 is examined and 01/01/1899 is not. The null
                                    // test comes first, so GetDateTime is never called on a null
                                    // value. GetDateTime is then called again inside the block to
                                    // get the value for the message.
                                    if ((!results.IsDBNull(pair.Key)) && (results.GetDateTime(pair.Key).Year < 1899))
                                    {
                                        // Get the destination value
                                        DateTime record_value = results.GetDateTime(pair.Key);

                                        // Years before 1753 are errors; years 1753 to 1898 are
                                        // warnings. A date in 1752 gives an error, a date in 1800
                                        // a warning. These calls always pass true for the isFirst
                                        // argument and do not clear isFirstRecordInTable, so a
                                        // later issue in the same table can also be logged with
                                        // true.
                                        if(record_value.Year < 1753)
                                            Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Invalid date '" + record_value.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.",  "id", "Unique ID", true);
                                        else
                                            Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, "Suspect date '" + record_value.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }

                                #endregion Dates

                                // Per Database.Debugging.md, #7.2
                                bool stateRecordStatusIsDeleted = fields.Contains("state") && results["state"].ToString() == "2";

                                // stateRecordStatusIsDeleted, set just above from the text '2' in
                                // the state column, is false when the table has no state column.
                                // It turns the empty-value reports for id, datecreated,
                                // datemodified and state from errors into warnings for this row
                                // only. Each blankFields entry is then sent to the switch by
                                // column name.
                                foreach (KeyValuePair<int, string> pair in blankFields)
                                {
                                    // Skips columns whose read threw InvalidOperationException in
                                    // this row, so a value already reported as unreadable is not
                                    // read again by GetDecimalSafe or the other typed getters.
                                    if (excludeFieldList.Contains(pair.Value))
                                        continue;

                                    // Case labels are exact, case-sensitive matches on the names
                                    // added to blankFields. There is no default branch, so a name
                                    // without a case is ignored without any message.
                                    switch (pair.Value)
                                    {
                                        #region Null Records

                                        // An id is reported when it is null, or when it reads as 0
                                        // and the run is not a pre-migration check. In a
                                        // pre-migration run a zero id passes and only a null id is
                                        // reported.
                                        case "id":

                                            #region Null Check Records


                                            // The four mandatory-field cases are controlled by the
                                            // TableSpecificCode rule, not by NullCheck. Turning
                                            // NullCheck off stops the reads in validFields but
                                            // leaves these checks running.
                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.TableSpecificCode))
                                            {
                                                // Worked cases: a null id is reported in every mode;
                                                // an id of 0 is reported only when
                                                // IsPreMigrationHealthCheck is false; an id of 17 is
                                                // never reported here. IsDBNull is tested first, so
                                                // GetInt32Safe is reached only for a non-null value.
                                                if (results.IsDBNull(pair.Key) || (results.GetInt32Safe(pair.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // On a row whose state text is '2' the same message
                                                    // goes out as a warning. On any other row, including
                                                    // rows of a table without a state column, it is an
                                                    // error.
                                                    if (stateRecordStatusIsDeleted)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, "Field 'pline.id' value is empty but should have a value", "id", "Id", isFirstRecordInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Field 'pline.id' value is empty but should have a value", "id", "Id", isFirstRecordInTable);
                                                    
                                                    // Cleared only after a message has actually been
                                                    // logged, so a table with no empty ids keeps the
                                                    // true flag for whichever later issue comes first.
                                                    isFirstRecordInTable = false;
                                                }
                                            }
                                            #endregion Null Check Records

                                            break;

                                        // datecreated counts as empty when it is null or equal to
                                        // VariantBlankDate. Any other date, however old, passes
                                        // this case; very old dates are handled by the separate
                                        // date loop above when InvalidDateCheck is on.
                                        case "datecreated":

                                            #region Null Check Records


                                            // Uses the same TableSpecificCode gate as the id case,
                                            // so the four mandatory checks are switched on and off
                                            // together.
                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.TableSpecificCode))
                                            {
                                                // The null test comes first, so GetDateTime runs
                                                // only on a non-null value. The comparison with
                                                // VariantBlankDate is an exact DateTime equality, so
                                                // a date one tick away from it passes.
                                                if (results.IsDBNull(pair.Key) || results.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (stateRecordStatusIsDeleted)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, "Field 'pline.datecreated' value is empty but should have a value", "id", "Id", isFirstRecordInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Field 'pline.datecreated' value is empty but should have a value", "id", "Id", isFirstRecordInTable);
                                                    
                                                    isFirstRecordInTable = false;
                                                }
                                            }
                                            #endregion Null Check Records

                                            break;

                                        // datemodified uses the same empty test and the same
                                        // downgrade to a warning on deleted rows as datecreated.
                                        case "datemodified":

                                            #region Null Check Records


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.TableSpecificCode))
                                            {
                                                // Same short-circuit order as datecreated: IsDBNull
                                                // first, then an exact comparison with
                                                // VariantBlankDate.
                                                if (results.IsDBNull(pair.Key) || results.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (stateRecordStatusIsDeleted)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, "Field 'pline.datemodified' value is empty but should have a value", "id", "Id", isFirstRecordInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Field 'pline.datemodified' value is empty but should have a value", "id", "Id", isFirstRecordInTable);
                                                    
                                                    isFirstRecordInTable = false;
                                                }
                                            }
                                            #endregion Null Check Records

                                            break;

                                        // state counts as empty when it is null or when
                                        // GetInt16Safe returns 0. Its own value also sets the
                                        // deleted flag used by the other mandatory cases in this
                                        // row.
                                        case "state":

                                            #region Null Check Records


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.TableSpecificCode))
                                            {
                                                // A state of 0 or null is reported. Any non-zero
                                                // value passes, including values other than the
                                                // deleted marker '2'.
                                                if (results.IsDBNull(pair.Key) || results.GetInt16Safe(pair.Key) == 0)
                                                {
                                                    if (stateRecordStatusIsDeleted)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, "Field 'pline.state' value is empty but should have a value", "id", "Id", isFirstRecordInTable);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Field 'pline.state' value is empty but should have a value", "id", "Id", isFirstRecordInTable);
                                                    
                                                    isFirstRecordInTable = false;
                                                }
                                            }
                                            #endregion Null Check Records

                                            break;

                                        #endregion Null Records

                                        #region Data Size

                                        // Each numeric range case reads the value with
                                        // GetDecimalSafe and passes the reader ordinal and the
                                        // bound to FieldValueIsLess or FieldValueIsGreater. Null
                                        // values skip both checks, and a stored 0 is never
                                        // reported by either. For pl_line the error text gives the
                                        // allowed range as -999999 to 9999999, and both bounds are
                                        // reported as errors.
                                        case "pl_line":

                                            #region Data Size - Minimum


                                            // The minimum and maximum checks are gated separately
                                            // by OutOfRangeMinimumCheck and
                                            // OutOfRangeMaximumCheck, so either bound can be
                                            // enforced without the other.
                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                // Null values are not range-checked. Emptiness is
                                                // reported only for the four mandatory columns, so a
                                                // null pl_line is silent here.
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    // source_value is used for the zero test and for the
                                                    // message text. The comparison itself is done by
                                                    // FieldValueIsLess on the reader ordinal, not on
                                                    // this decimal.
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-999999;

                                                    // Because of the && order, a stored 0 skips the
                                                    // comparison entirely. With source_value 0,
                                                    // FieldValueIsLess is not called and nothing is
                                                    // logged, whatever the bound is.
                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_line' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            // The maximum block declares its own locals and reads
                                            // the value again with a second GetDecimalSafe call,
                                            // rather than reusing the minimum block's value.
                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)9999999;

                                                    // Same zero short-circuit as the minimum check: a 0
                                                    // value never reaches FieldValueIsGreater, so the
                                                    // minimum and maximum paths treat 0 the same way.
                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_line' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_invqua and pl_mqty share the bounds -99999999 and
                                        // 999999999, and both log errors with 'allowed' wording.
                                        case "pl_invqua":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-99999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_invqua' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_invqua' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_invpri is reported as an error outside -999999999 and
                                        // 9999999999. The literal 9999999999 is above int's range,
                                        // so C# gives it type long, and the cast to decimal keeps
                                        // it exactly.
                                        case "pl_invpri":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_invpri' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)9999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_invpri' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_disc, like pl_vatrate, uses the bounds -9999 and
                                        // 99999 but logs warnings with 'expected' wording instead
                                        // of errors with 'allowed' wording. Each column's case
                                        // fixes whether LogTableWarning or LogTableError is used,
                                        // and both of its bounds use the same one.
                                        case "pl_disc":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-9999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_disc' value '{0}' is less than the expected minimum value '-9999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)99999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_disc' value '{0}' is greater than the expected maximum value '99999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_fcrate values outside -9999999999 and 99999999999 are
                                        // warnings. Both literals exceed int's range and are typed
                                        // long before the decimal cast.
                                        case "pl_fcrate":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-9999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_fcdec has the narrowest range here, 0 to 9, reported
                                        // as errors. A negative value such as -1 goes to
                                        // FieldValueIsLess against 0, while a stored 0 is dropped
                                        // by the zero test before any comparison.
                                        case "pl_fcdec":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)0;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    // With an upper bound of 9, a value such as 12 is
                                                    // sent to FieldValueIsGreater. The non-zero values
                                                    // inside the stated range are 1 to 9.
                                                    decimal destination_value = (decimal)9;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_fcval, pl_fcmval, pl_ssdfval and pl_fcvat share the
                                        // bounds -9999999999 and 99999999999, and all four log
                                        // errors.
                                        case "pl_fcval":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-9999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_fcval' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_fcval' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_fcmval uses exactly the same bounds and error level
                                        // as pl_fcval above.
                                        case "pl_fcmval":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-9999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_fcmval' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_fcmval' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_vatctry is checked against the codes H, N, R and U by
                                        // exact, case-sensitive string comparison, so 'h' is
                                        // reported. Null is skipped. An unrecognised value is a
                                        // warning, not an error.
                                        case "pl_vatctry":

                                            #region Unrecognized Flags or Codes


                                            // Code checks are gated by RecognizedCodeCheck,
                                            // separately from the two range rules, so codes can be
                                            // checked while ranges are off and the other way
                                            // round.
                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.RecognizedCodeCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    // The text from GetStringSafe is compared as it is
                                                    // returned. validation_value refers to the same
                                                    // string as destination_value, and destination_value
                                                    // is what goes into the message through
                                                    // ToKeyDisplayText.
                                                    string destination_value = results.GetStringSafe(pair.Key);
                                                    string validation_value = destination_value;

                                                    // A value is reported only when it differs from all
                                                    // four codes: 'N' passes and 'X' gives a warning
                                                    // naming the field and the accepted codes.
                                                    if (validation_value != "H" && validation_value != "N" && validation_value != "R" && validation_value != "U")
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, "Unrecognized code '" + destination_value.ToKeyDisplayText() + "' in field 'pline." + pair.Value + "'. Recognized codes are 'H, N, R, U'", "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Unrecognized Flags or Codes

                                            break;

                                        // pl_vattype accepts P, N, F, R and C. The message lists
                                        // them in alphabetical order, which is not the order in
                                        // which they are tested.
                                        case "pl_vattype":

                                            #region Unrecognized Flags or Codes


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.RecognizedCodeCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    string destination_value = results.GetStringSafe(pair.Key);
                                                    string validation_value = destination_value;

                                                    // As with pl_vatctry, only a value equal to one of
                                                    // the five codes passes. 'F' passes and 'Z' is
                                                    // reported as a warning.
                                                    if (validation_value != "P" && validation_value != "N" && validation_value != "F" && validation_value != "R" && validation_value != "C")
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, "Unrecognized code '" + destination_value.ToKeyDisplayText() + "' in field 'pline." + pair.Value + "'. Recognized codes are 'C, F, N, P, R'", "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Unrecognized Flags or Codes

                                            break;

                                        #endregion Data Size

                                        #region Data Size

                                        // pl_vatrate follows pl_disc: bounds -9999 and 99999,
                                        // reported as warnings.
                                        case "pl_vatrate":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-9999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_vatrate' value '{0}' is less than the expected minimum value '-9999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)99999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_vatrate' value '{0}' is greater than the expected maximum value '99999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_netmass, pl_suppqty, pl_ssdval, pl_avalue and pl_avat
                                        // share the bounds -99999999999 and 999999999999, reported
                                        // as warnings.
                                        case "pl_netmass":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_netmass' value '{0}' is less than the expected minimum value '-99999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)999999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_netmass' value '{0}' is greater than the expected maximum value '999999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_suppqty uses the same bounds and warning level as
                                        // pl_netmass.
                                        case "pl_suppqty":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_suppqty' value '{0}' is less than the expected minimum value '-99999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)999999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_suppqty' value '{0}' is greater than the expected maximum value '999999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_ssdval has wider bounds than pl_ssdfval, -99999999999
                                        // to 999999999999, and reports warnings instead of errors.
                                        case "pl_ssdval":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_ssdval' value '{0}' is less than the expected minimum value '-99999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)999999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_ssdval' value '{0}' is greater than the expected maximum value '999999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_ssdfval uses tighter bounds than pl_ssdval,
                                        // -9999999999 and 99999999999, and logs errors rather than
                                        // warnings.
                                        case "pl_ssdfval":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-9999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_ssdfval' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_ssdfval' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_avalue has the same bounds and warning level as
                                        // pl_netmass.
                                        case "pl_avalue":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_avalue' value '{0}' is less than the expected minimum value '-99999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)999999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_avalue' value '{0}' is greater than the expected maximum value '999999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_avat has the same bounds and warning level as
                                        // pl_avalue.
                                        case "pl_avat":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_avat' value '{0}' is less than the expected minimum value '-99999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)999999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_avat' value '{0}' is greater than the expected maximum value '999999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_mqty mirrors pl_invqua: -99999999 to 999999999,
                                        // reported as errors.
                                        case "pl_mqty":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-99999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_mqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_mqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_trvalue and pl_vatval share the bounds -999999999 and
                                        // 9999999999, reported as warnings.
                                        case "pl_trvalue":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_trvalue' value '{0}' is less than the expected minimum value '-999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)9999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_trvalue' value '{0}' is greater than the expected maximum value '9999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_vatval has the same bounds and warning level as
                                        // pl_trvalue.
                                        case "pl_vatval":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_vatval' value '{0}' is less than the expected minimum value '-999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)9999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_vatval' value '{0}' is greater than the expected maximum value '9999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_fcvat is reported as an error outside -9999999999 and
                                        // 99999999999, like the other pl_fc value columns.
                                        case "pl_fcvat":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-9999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_fcvat' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)99999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_fcvat' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_dcline mirrors pl_line: -999999 to 9999999, reported
                                        // as errors.
                                        case "pl_dcline":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_dcline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)9999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, string.Format("Field 'pline.pl_dcline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        // pl_vatset1 and pl_vatset2 have the widest bounds in this
                                        // table, -999999999999 and 9999999999999, reported as
                                        // warnings.
                                        case "pl_vatset1":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-999999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_vatset1' value '{0}' is less than the expected minimum value '-999999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)9999999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_vatset1' value '{0}' is greater than the expected maximum value '9999999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            break;

                                        case "pl_vatset2":

                                            #region Data Size - Minimum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMinimumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)-999999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsLess(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_vatset2' value '{0}' is less than the expected minimum value '-999999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Minimum


                                            #region Data Size - Maximum


                                            if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OutOfRangeMaximumCheck))
                                            {
                                                if (!results.IsDBNull(pair.Key))
                                                {
                                                    decimal source_value = results.GetDecimalSafe(pair.Key);
                                                    decimal destination_value = (decimal)9999999999999;

                                                    if (source_value != (decimal)(0) && results.FieldValueIsGreater(pair.Key, destination_value))
                                                    {
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("pline", results, string.Format("Field 'pline.pl_vatset2' value '{0}' is greater than the expected maximum value '9999999999999' for this field", source_value), "id", "Id", isFirstRecordInTable);
                                                        isFirstRecordInTable = false;
                                                    }
                                                }
                                            }
                                            #endregion Data Size - Maximum

                                            // This is the last case. pl_jlineid has no case
                                            // because it never enters blankFields.
                                            break;

                                            #endregion Data Size 
                                    }
                                }
                            }

                            // Close is called once the loop ends, whether through cancellation or
                            // because the rows ran out. The using block then disposes the reader,
                            // so it is finished before the duplicate query opens a new reader.
                            results.Close();
                        }

                        // Create a feedback line for every table examined.
                        //********************************************************************** 
                        Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table." + "pline" + ",Summary,Invalid values");
                        //********************************************************************** 
                    }
                }

                #region Duplicate Records


                // The duplicate pass writes its own start and end time entries whenever
                // DuplicateCheck is on, even when cancellation or a pre-migration run skips the
                // query inside.
                if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.DuplicateCheck))
                {
                    //********************************************************************** 
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table." + "pline" + ",Summary,Duplicates");
                    //********************************************************************** 

                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        // A pre-migration run or a cancelled run skips duplicates, as tested just
                        // above. Without an id column there is nothing to group on, so the query
                        // is not issued.
                        if (fields.Contains("id"))
                        {
                            //********************************************************************** 
                            Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            //********************************************************************** 
                            using (SqlDataReader results = Database.GetDataReader("SELECT [id], count(*) FROM [pline] GROUP BY [id] HAVING count(*) > 1", "pline"))
                            {
                                // A null reader means no duplicate messages, with the start and
                                // end entries still written.
                                if (results != null)
                                {
                                    // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                    int batchCheckCounter = 0;
                                    // This loop does not test cancellation. Once the grouped query
                                    // starts, its results are read to the end.
                                    while (results.Read())
                                    {
                                        // One error is logged per repeated id value, not per row:
                                        // an id stored three times gives one message from its
                                        // grouped row. The isFirst argument is true for the first
                                        // message and again after each wrap of the counter, which
                                        // is the counter's only effect in this loop.
                                        Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Duplicate values '" + results.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCheckCounter == 0);

                                        // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                        batchCheckCounter++;
                                        // The counter goes back to 0 at 100000, so messages 1,
                                        // 100001, 200001 and so on are flagged as first. No
                                        // progress message is written here.
                                        if (batchCheckCounter == 100000)
                                            batchCheckCounter = 0;
                                    }

                                    // Closes the grouped reader before the using block disposes
                                    // it, ending the duplicate query before the orphan queries
                                    // start.
                                    results.Close();
                                }
                            }
                        }
                    }

                    // Written even when the query was skipped, matching the LogStartTime at the
                    // top of this block.
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table." + "pline" + ",Summary,Duplicates");
                }


                #endregion Duplicate Records

                #region Orphan Checks


                // Six orphan checks follow, one per foreign key: ppurch, zxchg, cname, jchead,
                // jcline and phead. Each runs only if the process is not cancelled when it starts,
                // the child columns exist and the parent columns exist. A cancel request between
                // checks skips the checks that have not started.
                if (DoCheckRule(global::Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.OrphanCheck))
                {
                    #region Orphans - ppurch

                    #region Field 'pline.pl_ancode|ppurch.pp_acode'
                    // Tested once before this check starts. The query loop below does not test it,
                    // so a check that has started always runs to completion.
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The start and end entries for this check sit inside this test, so a
                        // table without pl_ancode writes no timing for the ppurch check.
                        if (fields.Contains("pl_ancode"))
                        {

                            //********************************************************************** 
                            Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table." + "pline" + ",ppurch,Orphans");
                            // The same phase message is repeated by each orphan check that starts.
                            Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            //********************************************************************** 
                            string[] parentFields = Database.GetAllFieldNames("ppurch", "pline");

                            // The parent column list is fetched for each check. If ppurch lacks
                            // pp_acode, the query is skipped but the end time below is still
                            // written.
                            if (parentFields.Contains("pp_acode"))
                            {
                                // The LEFT OUTER JOIN keeps every pline row, and parent.pp_acode
                                // is null only where no ppurch row matched. Blank keys are removed
                                // by the <> '' test, and under SQL's three-valued logic a NULL
                                // pl_ancode also fails that test, so null keys are not reported.
                                // SELECT child.* returns whole pline rows, which are what
                                // LogTableError receives.
                                using (SqlDataReader results = Database.GetDataReader("SELECT child.* FROM [pline] child LEFT OUTER JOIN [ppurch] parent on child.[pl_ancode] = parent.[pp_acode] where parent.[pp_acode] is null and (child.[pl_ancode] <> '') ", "pline"))
                                {
                                    if (results != null)
                                    {
                                        // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                        int checkOrphanBatchCounter = 0;
                                        while (results.Read())
                                        {
                                            // One error per orphaned child row: three pline rows
                                            // pointing at the same missing code give three
                                            // messages. The key is shown through ToKeyDisplayText.
                                            Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + results["pl_ancode"].ToKeyDisplayText() + "'", "id", "Id", checkOrphanBatchCounter == 0);

                                            // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                            checkOrphanBatchCounter++;
                                            // Same wrap as the duplicate loop: every 100000th
                                            // message starts a new run with the isFirst argument
                                            // true, and no progress message is written.
                                            if (checkOrphanBatchCounter == 100000)
                                                checkOrphanBatchCounter = 0;
                                        }

                                        // Closes this check's reader before the next orphan check
                                        // opens its own.
                                        results.Close();
                                    }
                                }
                            }

                            //********************************************************************** 
                            Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table." + "pline" + ",ppurch,Orphans");
                            //********************************************************************** 
                        }
                    }
                    #endregion


                    #endregion Orphans - ppurch

                    #region Orphans - zxchg

                    #region Field 'pline.pl_fcurr|zxchg.xc_curr'
                    // Same pattern for pl_fcurr against zxchg.xc_curr, with its own cancellation
                    // test and timing entries.
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Without pl_fcurr the zxchg check writes no timing entries.
                        if (fields.Contains("pl_fcurr"))
                        {

                            //********************************************************************** 
                            Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table." + "pline" + ",zxchg,Orphans");
                            Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            //********************************************************************** 
                            string[] parentFields = Database.GetAllFieldNames("zxchg", "pline");

                            // If zxchg lacks xc_curr, only the start and end times are written for
                            // this check.
                            if (parentFields.Contains("xc_curr"))
                            {
                                // Blank and NULL pl_fcurr values are excluded in the same way as
                                // pl_ancode in the ppurch check.
                                using (SqlDataReader results = Database.GetDataReader("SELECT child.* FROM [pline] child LEFT OUTER JOIN [zxchg] parent on child.[pl_fcurr] = parent.[xc_curr] where parent.[xc_curr] is null and (child.[pl_fcurr] <> '') ", "pline"))
                                {
                                    if (results != null)
                                    {
                                        // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                        int checkOrphanBatchCounter = 0;
                                        while (results.Read())
                                        {
                                            // One error per pline row whose pl_fcurr has no zxchg
                                            // row, with the key shown through ToKeyDisplayText.
                                            Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + results["pl_fcurr"].ToKeyDisplayText() + "'", "id", "Id", checkOrphanBatchCounter == 0);

                                            // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                            checkOrphanBatchCounter++;
                                            if (checkOrphanBatchCounter == 100000)
                                                checkOrphanBatchCounter = 0;
                                        }

                                        results.Close();
                                    }
                                }
                            }

                            //********************************************************************** 
                            Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table." + "pline" + ",zxchg,Orphans");
                            //********************************************************************** 
                        }
                    }
                    #endregion


                    #endregion Orphans - zxchg

                    #region Orphans - cname

                    #region Field 'pline.pl_cnref|cname.cn_ref'
                    // Same pattern for pl_cnref against cname.cn_ref.
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fields.Contains("pl_cnref"))
                        {

                            //********************************************************************** 
                            Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table." + "pline" + ",cname,Orphans");
                            Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            //********************************************************************** 
                            string[] parentFields = Database.GetAllFieldNames("cname", "pline");

                            // If cname lacks cn_ref, the query is skipped and only the timing
                            // entries remain.
                            if (parentFields.Contains("cn_ref"))
                            {
                                // Rows with a blank or NULL pl_cnref are left out, so only
                                // non-blank keys without a cname row are reported.
                                using (SqlDataReader results = Database.GetDataReader("SELECT child.* FROM [pline] child LEFT OUTER JOIN [cname] parent on child.[pl_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[pl_cnref] <> '') ", "pline"))
                                {
                                    if (results != null)
                                    {
                                        // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                        int checkOrphanBatchCounter = 0;
                                        while (results.Read())
                                        {
                                            Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + results["pl_cnref"].ToKeyDisplayText() + "'", "id", "Id", checkOrphanBatchCounter == 0);

                                            // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                            checkOrphanBatchCounter++;
                                            if (checkOrphanBatchCounter == 100000)
                                                checkOrphanBatchCounter = 0;
                                        }

                                        results.Close();
                                    }
                                }
                            }

                            //********************************************************************** 
                            Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table." + "pline" + ",cname,Orphans");
                            //********************************************************************** 
                        }
                    }
                    #endregion


                    #endregion Orphans - cname

                    #region Orphans - jchead

                    #region Field 'pline.pl_jcstdoc|pline.pl_jphase|jchead.jh_cstdoc|jchead.jh_phase'
                    // The jchead check uses a two-column key, pl_jcstdoc with pl_jphase, matched
                    // against jh_cstdoc with jh_phase.
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Both child columns must exist. If either is missing the check writes no
                        // timing entries at all.
                        if (fields.Contains("pl_jcstdoc"))
                        {
                            if (fields.Contains("pl_jphase"))
                            {

                                //********************************************************************** 
                                Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table." + "pline" + ",jchead,Orphans");
                                Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                                //********************************************************************** 
                                string[] parentFields = Database.GetAllFieldNames("jchead", "pline");

                                // Both parent columns must exist for the query to run. If either
                                // is missing, only the start and end times are written.
                                if (parentFields.Contains("jh_cstdoc"))
                                {
                                    if (parentFields.Contains("jh_phase"))
                                    {
                                        // A row has a parent only when both columns are equal. It
                                        // is skipped as blank only when neither child column holds
                                        // a non-blank value. With pl_jcstdoc '' and pl_jphase 'A',
                                        // the row is still checked and reported unless jchead has
                                        // a row with exactly that pair.
                                        using (SqlDataReader results = Database.GetDataReader("SELECT child.* FROM [pline] child LEFT OUTER JOIN [jchead] parent on child.[pl_jcstdoc] = parent.[jh_cstdoc] and child.[pl_jphase] = parent.[jh_phase] where parent.[jh_cstdoc] is null and (child.[pl_jcstdoc] <> '' or child.[pl_jphase] <> '') ", "pline"))
                                        {
                                            if (results != null)
                                            {
                                                // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                                int checkOrphanBatchCounter = 0;
                                                while (results.Read())
                                                {
                                                    // The message shows both key parts joined by '|',
                                                    // first pl_jcstdoc and then pl_jphase, each through
                                                    // ToKeyDisplayText.
                                                    Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Referential integrity issue. No matching record can be found in 'jchead' for foreign key '" + results["pl_jcstdoc"].ToKeyDisplayText() + "|" + results["pl_jphase"].ToKeyDisplayText() + "'", "id", "Id", checkOrphanBatchCounter == 0);

                                                    // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                                    checkOrphanBatchCounter++;
                                                    if (checkOrphanBatchCounter == 100000)
                                                        checkOrphanBatchCounter = 0;
                                                }

                                                results.Close();
                                            }
                                        }
                                    }
                                }

                                //********************************************************************** 
                                Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table." + "pline" + ",jchead,Orphans");
                                //********************************************************************** 
                            }
                        }
                    }
                    #endregion


                    #endregion Orphans - jchead

                    #region Orphans - jcline

                    #region Field 'pline.pl_jlineid|jcline.id'
                    // The jcline check links pl_jlineid to jcline.id and treats 0 as blank instead
                    // of the empty string.
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fields.Contains("pl_jlineid"))
                        {

                            //********************************************************************** 
                            Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table." + "pline" + ",jcline,Orphans");
                            Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            //********************************************************************** 
                            string[] parentFields = Database.GetAllFieldNames("jcline", "pline");

                            // The parent column tested is jcline's own id column.
                            if (parentFields.Contains("id"))
                            {
                                // Rows with pl_jlineid 0 or NULL are skipped. Any other value
                                // without a jcline row whose id matches is reported.
                                using (SqlDataReader results = Database.GetDataReader("SELECT child.* FROM [pline] child LEFT OUTER JOIN [jcline] parent on child.[pl_jlineid] = parent.[id] where parent.[id] is null and (child.[pl_jlineid] <> (0)) ", "pline"))
                                {
                                    if (results != null)
                                    {
                                        // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                        int checkOrphanBatchCounter = 0;
                                        while (results.Read())
                                        {
                                            // One error per orphaned pline row, showing the
                                            // pl_jlineid value.
                                            Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + results["pl_jlineid"].ToKeyDisplayText() + "'", "id", "Id", checkOrphanBatchCounter == 0);

                                            // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                            checkOrphanBatchCounter++;
                                            if (checkOrphanBatchCounter == 100000)
                                                checkOrphanBatchCounter = 0;
                                        }

                                        results.Close();
                                    }
                                }
                            }

                            //********************************************************************** 
                            Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table." + "pline" + ",jcline,Orphans");
                            //********************************************************************** 
                        }
                    }
                    #endregion


                    #endregion Orphans - jcline

                    #region Orphans - phead

                    #region Field 'pline.pl_account|pline.pl_trref|phead.ph_account|phead.ph_trref'
                    // The phead check mirrors jchead, with the pair pl_account and pl_trref
                    // matched to ph_account and ph_trref.
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Both child columns must exist. Otherwise the phead check writes no
                        // timing entries.
                        if (fields.Contains("pl_account"))
                        {
                            if (fields.Contains("pl_trref"))
                            {

                                //********************************************************************** 
                                Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table." + "pline" + ",phead,Orphans");
                                Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                                //********************************************************************** 
                                string[] parentFields = Database.GetAllFieldNames("phead", "pline");

                                // Both ph_account and ph_trref must exist in phead for the query
                                // to run.
                                if (parentFields.Contains("ph_account"))
                                {
                                    if (parentFields.Contains("ph_trref"))
                                    {
                                        // As with jchead, a row is skipped only when neither key
                                        // part holds a non-blank value. A row with pl_account set
                                        // and pl_trref '' still needs a phead row with that
                                        // account and an empty ph_trref.
                                        using (SqlDataReader results = Database.GetDataReader("SELECT child.* FROM [pline] child LEFT OUTER JOIN [phead] parent on child.[pl_account] = parent.[ph_account] and child.[pl_trref] = parent.[ph_trref] where parent.[ph_account] is null and (child.[pl_account] <> '' or child.[pl_trref] <> '') ", "pline"))
                                        {
                                            if (results != null)
                                            {
                                                // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                                int checkOrphanBatchCounter = 0;
                                                while (results.Read())
                                                {
                                                    // The message shows account and reference joined by
                                                    // '|', in that order.
                                                    Feedback.HealthCheckerFeedback.LogTableError("pline", results, "Referential integrity issue. No matching record can be found in 'phead' for foreign key '" + results["pl_account"].ToKeyDisplayText() + "|" + results["pl_trref"].ToKeyDisplayText() + "'", "id", "Id", checkOrphanBatchCounter == 0);

                                                    // Per Database.Debugging.md, Standard rule #32, re Reporting Progress
                                                    checkOrphanBatchCounter++;
                                                    if (checkOrphanBatchCounter == 100000)
                                                        checkOrphanBatchCounter = 0;
                                                }

                                                // Closes the last orphan reader. The overall orphan
                                                // end time and LogPhaseEnd follow.
                                                results.Close();
                                            }
                                        }
                                    }
                                }

                                //********************************************************************** 
                                Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table." + "pline" + ",phead,Orphans");
                                //********************************************************************** 
                            }
                        }
                    }
                    #endregion


                    #endregion Orphans - phead

                    //********************************************************************** 
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table." + "pline" + ",Orphans");
                    //********************************************************************** 
                }


                #endregion Orphan Checks                
            }

            // Phase feedback display end
//********************************************************************** 
            Feedback.HealthCheckerFeedback.LogPhaseEnd();
//********************************************************************** 
        }
    }
}
