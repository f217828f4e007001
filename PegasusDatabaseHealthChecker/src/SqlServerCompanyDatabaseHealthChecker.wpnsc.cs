/*
 * Checks the wpnsc table of a SQL Server company database and reports each problem value through
 * HealthCheckerFeedback. It first learns which columns exist, then builds three lists from those
 * columns and the enabled rule types: fields to probe for readability, date fields to range-check,
 * and fields that get per-column checks. A single pass over SELECT * applies these checks row by
 * row. Two GROUP BY queries then look for repeated wps_code and id values. Phase start and end
 * calls bracket the whole run, and timing start and end calls with matching keys bracket each
 * stage.
 */
using System;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
{
#region wpnsc
        /// <summary>
        /// Runs every wpnsc check in a fixed order: phase start, column discovery, the row pass,
        /// the duplicate queries, then phase end. It returns nothing, and every result leaves
        /// through HealthCheckerFeedback calls. It relies on the class members Database,
        /// DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate. The ProcessCancelled flag
        /// on the feedback result can stop it at a row boundary or before a duplicate query.
        /// </summary>
        void ValidateTable_wpnsc()
        {
            // Opens the feedback phase with a title, the table name and a display caption. The
            // LogPhaseEnd call at the bottom of the method runs whether or not the table exists,
            // so every start here is paired with exactly one end.
            HealthCheckerFeedback.LogPhaseStart("Table wpnsc", "wpnsc", "Pay. Pension Schemes");
            // A missing table is not reported as a problem here. Every check is skipped and
            // control falls straight through to LogPhaseEnd, so a database without this table
            // produces only the empty phase.
            if (Database.DoesTableExist("wpnsc"))
            {
                // This column list drives everything after it. Contains decides which checks
                // apply, and GetArrayIndex turns a name into a position that is later passed to
                // the reader as an ordinal. Those positions are only correct if the order of this
                // list matches the column order returned by SELECT * on the same table.
                var tableFields = Database.GetAllFieldNames("wpnsc", "");

                // Columns in this list are read by name once per row inside a try block, so a
                // value the provider cannot convert is caught and logged instead of ending the row
                // pass. The list is filled only when the Decimal rule is enabled; with that rule
                // off it stays empty and the probe loop does nothing. At most it holds id and
                // twenty-one wps_ columns, twenty-two in all.
                List<string> fieldsICanCompare = new List<string>();
                // Each test pairs the rule with the column's presence, so a column that this
                // database lacks is left out of the probe rather than read and failing.
                // DoCheckRule is called again for every column, but the rule is the same each
                // time.
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("id")) 
                    fieldsICanCompare.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_type")) 
                    fieldsICanCompare.Add("wps_type");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_ermin")) 
                    fieldsICanCompare.Add("wps_ermin");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_eemin")) 
                    fieldsICanCompare.Add("wps_eemin");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_ereem")) 
                    fieldsICanCompare.Add("wps_ereem");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_ermax")) 
                    fieldsICanCompare.Add("wps_ermax");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_eemax")) 
                    fieldsICanCompare.Add("wps_eemax");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_erper")) 
                    fieldsICanCompare.Add("wps_erper");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_erdct")) 
                    fieldsICanCompare.Add("wps_erdct");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_eeper")) 
                    fieldsICanCompare.Add("wps_eeper");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_eedct")) 
                    fieldsICanCompare.Add("wps_eedct");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_errst")) 
                    fieldsICanCompare.Add("wps_errst");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_erlel")) 
                    fieldsICanCompare.Add("wps_erlel");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_eruel")) 
                    fieldsICanCompare.Add("wps_eruel");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_eerst")) 
                    fieldsICanCompare.Add("wps_eerst");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_eelel")) 
                    fieldsICanCompare.Add("wps_eelel");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_eeuel")) 
                    fieldsICanCompare.Add("wps_eeuel");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_opert")) 
                    fieldsICanCompare.Add("wps_opert");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_prvdr")) 
                    fieldsICanCompare.Add("wps_prvdr");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_holdc")) 
                    fieldsICanCompare.Add("wps_holdc");
                // wps_erprss and wps_roundu join the probe list on the same terms as the others.
                // In the switch, each has its own bounds.
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_erprss")) 
                    fieldsICanCompare.Add("wps_erprss");
                if (DoCheckRule(HealthCheckerRuleTypes.Decimal) && tableFields.Contains("wps_roundu")) 
                    fieldsICanCompare.Add("wps_roundu");

                // Each entry pairs the column's position, used as the reader ordinal, with its
                // name, used only in messages. For example, if datecreated sat at position 3, the
                // entry would be (3, "datecreated"). Only these four date columns are
                // range-checked, and only when the DateOnly rule is enabled.
                List<KeyValuePair<int, string>> fieldsToCompareDates = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateOnly) && tableFields.Contains("datecreated")) 
                    fieldsToCompareDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateOnly) && tableFields.Contains("datemodified")) 
                    fieldsToCompareDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateOnly) && tableFields.Contains("sq_crdate")) 
                    fieldsToCompareDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateOnly) && tableFields.Contains("sq_amdate")) 
                    fieldsToCompareDates.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                // We need to examine certain fields in more detail
                List<KeyValuePair<int, string>> tableFieldIndexes = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is not gated by any rule. Every listed
                // column that exists gets an entry, and the switch in the row loop checks each
                // case's own rule before doing anything. Entries keep the order written here,
                // which is the order in which their checks and log lines occur within each row.
                if (tableFields.Contains("id")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
                if (tableFields.Contains("datecreated")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFields.Contains("datemodified")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFields.Contains("state")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
                // wps_code is also the field named in most of the log calls below as the row
                // identifier, with the caption Pension Scheme Code. Only the date checks and the
                // id duplicate query use id instead.
                if (tableFields.Contains("wps_code")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_code"), "wps_code"));
                if (tableFields.Contains("wps_desc")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_desc"), "wps_desc"));
                if (tableFields.Contains("wps_type")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_type"), "wps_type"));
                if (tableFields.Contains("wps_ermin")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_ermin"), "wps_ermin"));
                if (tableFields.Contains("wps_eemin")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_eemin"), "wps_eemin"));
                if (tableFields.Contains("wps_ereem")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_ereem"), "wps_ereem"));
                if (tableFields.Contains("wps_ermax")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_ermax"), "wps_ermax"));
                if (tableFields.Contains("wps_eemax")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_eemax"), "wps_eemax"));
                if (tableFields.Contains("wps_erper")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_erper"), "wps_erper"));
                if (tableFields.Contains("wps_erdct")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_erdct"), "wps_erdct"));
                if (tableFields.Contains("wps_eeper")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_eeper"), "wps_eeper"));
                if (tableFields.Contains("wps_eedct")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_eedct"), "wps_eedct"));
                if (tableFields.Contains("wps_errst")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_errst"), "wps_errst"));
                if (tableFields.Contains("wps_erlel")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_erlel"), "wps_erlel"));
                if (tableFields.Contains("wps_eruel")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_eruel"), "wps_eruel"));
                if (tableFields.Contains("wps_eerst")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_eerst"), "wps_eerst"));
                if (tableFields.Contains("wps_eelel")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_eelel"), "wps_eelel"));
                if (tableFields.Contains("wps_eeuel")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_eeuel"), "wps_eeuel"));
                if (tableFields.Contains("wps_opert")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_opert"), "wps_opert"));
                if (tableFields.Contains("wps_prvdr")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_prvdr"), "wps_prvdr"));
                if (tableFields.Contains("wps_holdc")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_holdc"), "wps_holdc"));
                if (tableFields.Contains("wps_erprss")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_erprss"), "wps_erprss"));
                // wps_roundu is the last entry, so its checks are the last to run on each row.
                if (tableFields.Contains("wps_roundu")) 
                    tableFieldIndexes.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wps_roundu"), "wps_roundu"));

                // If we have fields to compare or work with do it now
                if (fieldsICanCompare.Count > 0 || fieldsToCompareDates.Count > 0 || tableFieldIndexes.Count > 0)
                {
                    // Because tableFieldIndexes ignores the rule settings, this block runs
                    // whenever at least one listed column exists, even if DoCheckRule returns
                    // false for every rule type. In that case every row is still read, but no
                    // check inside the loop fires.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    
                    // The timing key must be the same string as in the LogEndTime call after the
                    // row pass so that the two pair up. That end call runs even when the reader
                    // could not be obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpnsc,Summary,Invalid values");

                    // The whole table is streamed once through a single forward-only reader, and
                    // every check below reads from its current row. All checks for one row
                    // therefore finish before the next Read moves on, and no row is revisited.
                    System.Data.SqlClient.SqlDataReader tableSQLReader = Database.GetDataReader("SELECT * FROM [wpnsc]","wpnsc","");
                    // When GetDataReader returns null, the row pass is skipped with no further
                    // message from this method, and the end time for the stage is still logged.
                    if (tableSQLReader != null)
                    {
                        // This counts field reads in the probe loop, not rows: it rises once per
                        // entry of fieldsICanCompare on every row. With all 22 columns present,
                        // 4545 rows make 99990 reads, so 100000 is reached partway through row
                        // 4546.
                        int processCounter = 0;
                        // Declared once before the row loop, so its value carries from one row
                        // into the next. A failing check sets it to false, and it is passed as the
                        // last argument to the log calls that come after that point.
                        bool recordIsValidForMigration = true;
                        // Numbers the progress messages 1, 2, 3 and so on. It is not reset within
                        // the pass, so the numbering runs across the whole table.
                        int batchNumber = 0;
                        // Holds the probe result only. Nothing reads it afterwards; the assignment
                        // exists to force the read and conversion inside the try block.
                        string fieldValueAsString = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect at the
                        // next row boundary and never partway through a row. The reader is closed
                        // after the loop whichever way it ends.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableSQLReader.Read())
                        {
                            // Keep a list of fields that error so we don't check again later
                            List<string> fieldsThatCantBeChecked = new List<string>();

                            // Check for invalid valid values that would impact application processing.
                            // Things like DBNULL and values that will overflows application variables These would cause an application error/crash if that row were used
                            foreach (var fieldname in fieldsICanCompare)
                            {
                                // Reading by column name and calling ToString makes the provider
                                // convert the stored value. A value it cannot convert throws here,
                                // where it is caught, rather than in the typed reads further down.
                                try
                                {
                                    // Do not remove. This is to test if the VALUE read is going to cause an error. If it will error, handle that problem and advise.
                                    fieldValueAsString = tableSQLReader[fieldname].ToString();
                                }
                                catch (System.InvalidOperationException iex)
                                {
                                    // The provider's message text is matched by prefix to choose
                                    // the wording. This particular message gets the plainer
                                    // value-too-large explanation, and any other
                                    // InvalidOperationException has its own message quoted in the
                                    // log line.
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader,
                                            $"Cannot read value from 'wpnsc.{fieldname}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                    else
                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader,
                                            $"Cannot read value from 'wpnsc.{fieldname}'. Reason: {iex.Message}.",
                                            "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                    // Don't try again to read this field during further testing or errors will be logged multiple times
                                    fieldsThatCantBeChecked.Add(fieldname);
                                    // Together with the line above, this marks the row as failed
                                    // and records the field name in fieldsThatCantBeChecked. That
                                    // keeps the switch below from reading the same value again and
                                    // logging a second error for it in this row.
                                    recordIsValidForMigration = false;
                                }
                                catch (Exception ex)
                                {
                                    // A fall back for any remaining type errors
                                    HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader,
                                        $"Cannot read value from 'wpnsc.{fieldname}'. Reason: {ex.Message}.",
                                        "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                    // This catch does not add the field to
                                    // fieldsThatCantBeChecked. Unlike the
                                    // InvalidOperationException path, the switch below still
                                    // visits that column for this row.
                                    recordIsValidForMigration = false;
                                }
                                // This could be a massive table, provide feedback so it doesn't look like the Health Checker has frozen. Every 100,000 records we provide some output.
                                processCounter++;
                                // When the counter reaches 100000, a numbered progress message is
                                // logged and the counter starts again from zero. With 22 probed
                                // columns, batch 1 appears during row 4546 and batch 2 during row
                                // 9091, because 200000 reads divided by 22 is about 9090.9.
                                if (processCounter == 100000)
                                {
                                    batchNumber++;
                                    // The message carries only the batch number, not a row count,
                                    // because the counter measures field reads.
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
                                    // Resetting here rather than comparing with a modulus keeps
                                    // the counter small and makes every batch the same size.
                                    processCounter = 0;
                                }
                            }

                            // Date fields can only have reasonable dates for the application
                            foreach (var dateFieldIndex in fieldsToCompareDates)
                            {
                                // A NULL date is skipped here. Whether a date may be empty is
                                // decided separately, by the EmptyFields cases in the switch.
                                if (!tableSQLReader.IsDBNull(dateFieldIndex.Key))
                                {
                                    // Dates in 1899 or later pass with no message, so only older
                                    // dates reach the inner test, where the value is read again to
                                    // be formatted. For example, 12/03/1899 passes silently.
                                    if (tableSQLReader.GetDateTime(dateFieldIndex.Key).Year < 1899)
                                    {
                                        System.DateTime myDate = tableSQLReader.GetDateTime(dateFieldIndex.Key);
                                        // A date before 1753 is an error, and a date from 1753 to
                                        // 1898 is only a warning. For example, 01/06/1700 produces
                                        // an error citing 01/01/1753, while 01/06/1850 produces
                                        // the Very old date warning.
                                        if (myDate.Year < 1753)
                                        {
                                            // Date messages name id as the identifying field
                                            // rather than wps_code, and pass a literal true as the
                                            // last argument. recordIsValidForMigration is neither
                                            // read nor changed by either date branch.
                                            HealthCheckerFeedback.LogTableError("wpnsc",
                                            tableSQLReader, "Invalid date '" + myDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldIndex.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            // This is the same message shape as the error branch,
                                            // logged as a warning instead. The dd/MM/yyyy format
                                            // puts the day first, so 5 July 1850 appears as
                                            // 05/07/1850.
                                            HealthCheckerFeedback.LogTableWarning("wpnsc",
                                            tableSQLReader, "Suspect date '" + myDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldIndex.Value + "'. Very old date encountered.",
                                            "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // Am going to test if we're dealing with someone who has left, but hasn't been removed to archive yet, so less critical
                            bool isALeaver = tableFields.Contains("state") && tableSQLReader["state"].ToString() == "2";

                            // Does this row store fields that we shouldn't have any blank values for, that the application would crash
                            foreach (var fieldIndex in tableFieldIndexes)
                            {
                                // Columns whose probe read failed with InvalidOperationException
                                // in this row are skipped entirely, so none of their switch checks
                                // run. The skip list is rebuilt empty for each row, so a field
                                // that fails on one row is still checked on the next.
                                if (!fieldsThatCantBeChecked.Contains(fieldIndex.Value))
                                {
                                    // Dispatch is by column name, so each case label must spell
                                    // the name exactly as it was added to tableFieldIndexes. A
                                    // name with no matching case passes through without any check.
                                    // Within a case, the checks run in the order written, and each
                                    // has its own DoCheckRule test.
                                    switch (fieldIndex.Value)
                                    {
                                        // The first six cases cover the mandatory columns and test
                                        // only for emptiness. The remaining cases test numeric
                                        // ranges and, for some columns, recognised codes.
                                        case "id":
                                            // Every empty-value case is guarded by the EmptyFields
                                            // rule. Turning that rule off skips the mandatory
                                            // checks for id, datecreated, datemodified, state,
                                            // wps_code and wps_desc together.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // NULL always counts as empty. A zero id counts as
                                                // empty only when IsPreMigrationHealthCheck is
                                                // false. For example, id 0 is reported in a normal
                                                // run but accepted in a pre-migration check.
                                                if (tableSQLReader.IsDBNull(fieldIndex.Key) || (tableSQLReader.GetInt32Safe(fieldIndex.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // isALeaver is computed once per row as true when
                                                    // state reads as "2"; it is false when the table has
                                                    // no state column, because Contains short-circuits
                                                    // before the read. It only chooses a warning over an
                                                    // error. recordIsValidForMigration is set to false
                                                    // in both cases, because that assignment is a
                                                    // separate statement placed after the else on the
                                                    // same line.
                                                    if (isALeaver) HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, "Field 'wpnsc.id' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                    else HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, "Field 'wpnsc.id' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);                                                    recordIsValidForMigration = false;
                                                }
                                            }

                                            // The id case ends after its single empty test, with
                                            // no range check. Its readability was already probed
                                            // through fieldsICanCompare when the Decimal rule is
                                            // on.
                                            break;

                                        // Both date cases mirror the id case, but they read a
                                        // DateTime from the ordinal, so they depend on these
                                        // columns holding date values.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // A stored value equal to VariantBlankDate is
                                                // treated the same as NULL, so either is reported as
                                                // an empty datecreated.
                                                if (tableSQLReader.IsDBNull(fieldIndex.Key) || tableSQLReader.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (isALeaver) HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, "Field 'wpnsc.datecreated' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                    else HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, "Field 'wpnsc.datecreated' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);                                                    recordIsValidForMigration = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // datemodified uses the same test as datecreated:
                                                // NULL or a value equal to VariantBlankDate counts
                                                // as empty.
                                                if (tableSQLReader.IsDBNull(fieldIndex.Key) || tableSQLReader.GetDateTime(fieldIndex.Key) == VariantBlankDate)
                                                {
                                                    if (isALeaver) HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, "Field 'wpnsc.datemodified' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                    else HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, "Field 'wpnsc.datemodified' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);                                                    recordIsValidForMigration = false;
                                                }
                                            }

                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // state is read through GetInt16Safe, and zero
                                                // counts as empty, the same as NULL for this check.
                                                if (tableSQLReader.IsDBNull(fieldIndex.Key) || tableSQLReader.GetInt16Safe(fieldIndex.Key) == 0)
                                                {
                                                    if (isALeaver) HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, "Field 'wpnsc.state' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                    else HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, "Field 'wpnsc.state' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);                                                    recordIsValidForMigration = false;
                                                }
                                            }

                                            break;

                                        case "wps_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // wps_code is empty when it is NULL or when
                                                // GetStringSafe returns exactly the empty string.
                                                // The comparison is with "" only.
                                                if (tableSQLReader.IsDBNull(fieldIndex.Key) || tableSQLReader.GetStringSafe(fieldIndex.Key) == "")
                                                {
                                                    if (isALeaver) HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, "Field 'wpnsc.wps_code' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                    else HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, "Field 'wpnsc.wps_code' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);                                                    recordIsValidForMigration = false;
                                                }
                                            }

                                            break;

                                        case "wps_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // wps_desc uses the same test as wps_code and is
                                                // reported under the same identifying field.
                                                if (tableSQLReader.IsDBNull(fieldIndex.Key) || tableSQLReader.GetStringSafe(fieldIndex.Key) == "")
                                                {
                                                    if (isALeaver) HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, "Field 'wpnsc.wps_desc' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                    else HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, "Field 'wpnsc.wps_desc' value is empty but should have a value", "wps_code", "Pension Scheme Code", recordIsValidForMigration);                                                    recordIsValidForMigration = false;
                                                }
                                            }

                                            break;

                                        // From here on, most cases follow one shape: an optional
                                        // code check under the Codes rule, then an underflow check
                                        // under NumericUnderflow, then an overflow check under
                                        // NumericOverflow. Each block is independent and reads the
                                        // value again.
                                        case "wps_type":
                                            // For wps_type, the bounds are -9 and 99. Breaches are
                                            // logged as errors and worded as the allowed limits of
                                            // the database field.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -9;
                                                    // A zero value never reaches the comparison, so zero
                                                    // always passes. The test itself goes through
                                                    // FieldValueIsLess on the reader ordinal, while
                                                    // fieldValue serves only the zero guard and the
                                                    // message. For example, -12 is logged as an error
                                                    // when FieldValueIsLess reports it below -9.
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_type' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            // This is the overflow check for wps_type. For
                                            // example, a value of 150 is logged as an error when
                                            // FieldValueIsGreater reports it above 99.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    // The value is read again for the message text.
                                                    // fieldValue is scoped to each rule block, so the
                                                    // underflow and overflow blocks do not share it.
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 99;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_type' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_ermin starts the wide-bound group of eleven columns:
                                        // wps_ermin, wps_eemin, wps_ereem, wps_ermax, wps_eemax,
                                        // wps_erdct, wps_eedct, wps_erlel, wps_eruel, wps_eelel
                                        // and wps_eeuel.
                                        case "wps_ermin":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    // The wide-bound columns use -999999999 and
                                                    // 9999999999 as limits. Breaches are logged as
                                                    // warnings and worded as expected limits rather than
                                                    // allowed ones.
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        // Even though this is only a warning,
                                                        // recordIsValidForMigration is still set to false
                                                        // after it, the same as after an error.
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_ermin' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    // For example, a value of 12000000000 is above
                                                    // 9999999999 and draws a warning, while a value of
                                                    // 5000 passes with no message.
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_ermin' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_eemin repeats the wps_ermin pattern exactly, with
                                        // the same bounds and the same warning level.
                                        case "wps_eemin":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eemin' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eemin' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_ereem follows the same wide-bound warning pattern.
                                        case "wps_ereem":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_ereem' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_ereem' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_ermax follows the same wide-bound warning pattern;
                                        // it is not compared with wps_ermin or any other column.
                                        case "wps_ermax":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_ermax' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_ermax' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_eemax follows the same wide-bound warning pattern,
                                        // with no cross-column comparison.
                                        case "wps_eemax":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eemax' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eemax' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_erper is the first column with a code check, which
                                        // runs before its two range checks.
                                        case "wps_erper":
                                            // 0, 1 and 2 are the recognised codes for wps_erper,
                                            // and anything else draws a warning. Unlike the range
                                            // checks, the code check does look at zero, but zero
                                            // is recognised here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Codes))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal recognizedValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    // The three checks are independent. For example, 5
                                                    // is not a recognised code, so it draws a warning,
                                                    // but it lies within 0 to 9, so no range error
                                                    // follows. A value of 12 draws the code warning and
                                                    // then an overflow error.
                                                    if (recognizedValue != 0 && recognizedValue != 1 && recognizedValue != 2)
                                                    {
                                                        // ToKeyDisplayText formats the value for the
                                                        // message. The list of recognised codes is written
                                                        // into the message text by hand, separately from the
                                                        // condition above.
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader,
                                                            $"Unrecognized code '{recognizedValue.ToKeyDisplayText()}' in field 'wpnsc.{fieldIndex.Value}'. Recognized codes are '0, 1, 2'",
                                                            "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    // The bounds for wps_erper are 0 and 9, and breaches
                                                    // are errors. Because zero skips the comparison,
                                                    // only a negative value such as -1 can reach the
                                                    // underflow error.
                                                    decimal minDBFieldValue = 0;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_erper' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_erper' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_erdct returns to the wide-bound warning pattern,
                                        // with no code check.
                                        case "wps_erdct":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_erdct' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_erdct' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_eeper repeats wps_erper exactly: codes 0, 1 and 2 as
                                        // a warning, then the range 0 to 9 as errors.
                                        case "wps_eeper":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Codes))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal recognizedValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    // The same example holds as for wps_erper: 5 draws
                                                    // only the code warning, and 12 draws the warning
                                                    // and an overflow error.
                                                    if (recognizedValue != 0 && recognizedValue != 1 && recognizedValue != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader,
                                                            $"Unrecognized code '{recognizedValue.ToKeyDisplayText()}' in field 'wpnsc.{fieldIndex.Value}'. Recognized codes are '0, 1, 2'",
                                                            "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = 0;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eeper' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eeper' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_eedct follows the wide-bound warning pattern.
                                        case "wps_eedct":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eedct' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eedct' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_errst has the narrow bounds -9 to 99, logged as
                                        // errors, with no code check. For example, 100 is logged
                                        // as greater than 99.
                                        case "wps_errst":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -9;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_errst' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 99;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_errst' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_erlel follows the wide-bound warning pattern.
                                        case "wps_erlel":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_erlel' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_erlel' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_eruel follows the wide-bound warning pattern.
                                        case "wps_eruel":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eruel' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eruel' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_eerst matches wps_errst: bounds -9 to 99, logged as
                                        // errors, with no code check.
                                        case "wps_eerst":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -9;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eerst' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 99;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eerst' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_eelel follows the wide-bound warning pattern.
                                        case "wps_eelel":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eelel' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eelel' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_eeuel is the last of the wide-bound columns, with
                                        // the same bounds and warnings.
                                        case "wps_eeuel":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eeuel' value '{fieldValue}' is less than the expected minimum value '-999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9999999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_eeuel' value '{fieldValue}' is greater than the expected maximum value '9999999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_opert has a code check with a different set, plus
                                        // narrow range checks.
                                        case "wps_opert":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Codes))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal recognizedValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    // wps_opert recognises 1, 2 and 3, so zero is
                                                    // unrecognised here. For example, 0 draws an
                                                    // Unrecognized code warning but no range message,
                                                    // because both range checks skip zero. A value of 4
                                                    // draws only the code warning, since it lies between
                                                    // -9 and 99.
                                                    if (recognizedValue != 1 && recognizedValue != 2 && recognizedValue != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader,
                                                            $"Unrecognized code '{recognizedValue.ToKeyDisplayText()}' in field 'wpnsc.{fieldIndex.Value}'. Recognized codes are '1, 2, 3'",
                                                            "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            // The range checks for wps_opert use -9 and 99 and log
                                            // errors. A value such as 120 therefore draws both the
                                            // code warning and an overflow error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -9;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_opert' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 99;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_opert' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_prvdr follows the same rules as wps_opert: codes 1,
                                        // 2 and 3 as a warning, then the range -9 to 99 as errors.
                                        case "wps_prvdr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Codes))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal recognizedValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    // As with wps_opert, a stored zero draws the code
                                                    // warning here, while the range checks below ignore
                                                    // it.
                                                    if (recognizedValue != 1 && recognizedValue != 2 && recognizedValue != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader,
                                                            $"Unrecognized code '{recognizedValue.ToKeyDisplayText()}' in field 'wpnsc.{fieldIndex.Value}'. Recognized codes are '1, 2, 3'",
                                                            "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -9;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_prvdr' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 99;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_prvdr' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_holdc has a two-value code check and the range 0 to
                                        // 9.
                                        case "wps_holdc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Codes))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal recognizedValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    // Only 0 and 1 are recognised. For example, 3 draws
                                                    // a code warning but stays inside the 0 to 9 range,
                                                    // while 10 draws the warning and an overflow error.
                                                    if (recognizedValue != 0 && recognizedValue != 1)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader,
                                                            $"Unrecognized code '{recognizedValue.ToKeyDisplayText()}' in field 'wpnsc.{fieldIndex.Value}'. Recognized codes are '0, 1'",
                                                            "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = 0;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_holdc' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_holdc' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_erprss has its own middle bounds, -99999 to 999999,
                                        // logged as warnings.
                                        case "wps_erprss":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = -99999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_erprss' value '{fieldValue}' is less than the expected minimum value '-99999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    // For example, 1000000 draws a greater-than warning,
                                                    // and -100000 draws a less-than warning when
                                                    // FieldValueIsLess reports it below -99999.
                                                    decimal maxDBFieldValue = 999999;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_erprss' value '{fieldValue}' is greater than the expected maximum value '999999' for this field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // wps_roundu has range checks only, 0 to 9 as errors, with
                                        // no code check. Zero itself is skipped by the guard, and
                                        // a value of 10 is an overflow error.
                                        case "wps_roundu":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericUnderflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal minDBFieldValue = 0;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsLess(fieldIndex.Key, minDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_roundu' value '{fieldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow))
                                            {
                                                if (!tableSQLReader.IsDBNull(fieldIndex.Key))
                                                {
                                                    decimal fieldValue = tableSQLReader.GetDecimalSafe(fieldIndex.Key);
                                                    decimal maxDBFieldValue = 9;
                                                    if (fieldValue != 0 && tableSQLReader.FieldValueIsGreater(fieldIndex.Key, maxDBFieldValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wpnsc", tableSQLReader, $"Field 'wpnsc.wps_roundu' value '{fieldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "wps_code", "Pension Scheme Code", recordIsValidForMigration);
                                                        recordIsValidForMigration = false;
                                                    }
                                                }
                                            }

                                            break;

                                    }
                                }
                            }
                        }

                        // The reader is closed here whether the loop ended at the last row or
                        // through cancellation. This happens before the duplicate queries open
                        // readers of their own.
                        tableSQLReader.Close();
                        tableSQLReader = null;
                    }

                    // Closes the timing opened before the reader. It runs even when GetDataReader
                    // returned null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpnsc,Summary,Invalid values");
                }

                // Duplicate Checker - Can only do this if we have the right type of data
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The duplicate stage depends only on the Duplicates rule and on the key
                    // columns being present. It does not need the row pass to have run, and its
                    // timing is logged separately under its own key.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpnsc,Summary,Duplicates");

                    // A cancel during the row pass makes this stage skip both queries, though its
                    // start and end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {

                        if (tableFields.Contains("wps_code")) // Use primary key rather than ID
                        {
                            // The same phase message is logged before each of the two duplicate
                            // queries, so two may appear in a row.
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // The server does the grouping. Each result row is one wps_code value
                            // that appears more than once, with its count in a second, unnamed
                            // column. For example, three rows sharing one code produce a single
                            // result row, and so a single error rather than three.
                            System.Data.SqlClient.SqlDataReader sqlReader = Database.GetDataReader("SELECT [wps_code], count(*) FROM [wpnsc] " +
                                  "GROUP BY [wps_code] HAVING count(*) > 1", "wpnsc", "");


                            // A null reader skips this check without a message, as in the row
                            // pass.
                            if (sqlReader != null)
                            {
                                // recordCounter counts result rows from this query only and
                                // decides the last argument of each error call.
                                int recordCounter = 0;
                                while (sqlReader.Read())
                                {
                                    // GetExpression takes wps_code from the grouped row for the
                                    // message. The last argument is true only when recordCounter
                                    // is zero, which happens for the first duplicate value and
                                    // again after each wrap.
                                    HealthCheckerFeedback.LogTableError("wpnsc", sqlReader, "Duplicate values '" + sqlReader.GetExpression("wps_code") + "' found in 'wps_code'. This should be unique.",
                                                            "wps_code", "Pension Scheme Code", recordCounter == 0);
                                    recordCounter++;
                                    // The counter wraps at 100000, so the last argument is true
                                    // for result rows 1, 100001, 200001 and so on.
                                    if (recordCounter == 100000) recordCounter = 0;
                                }
                                // Closed before the id query below opens its own reader.
                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }

                        // Cancellation is checked again here because a cancel may have arrived
                        // during the wps_code query. The id query also needs an id column.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id")) // If used for pre-migration checks we can't do this check
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // The same grouping query, keyed on id, returns one result row per
                            // repeated id value.
                            System.Data.SqlClient.SqlDataReader sqlReader = Database.GetDataReader("SELECT [id], count(*) FROM [wpnsc] " +
                                  "GROUP BY [id] HAVING count(*) > 1", "wpnsc", "");


                            if (sqlReader != null)
                            {
                                // This counter is separate from the wps_code one, so the first id
                                // duplicate again gets true as the last argument.
                                int recordCounter = 0;
                                while (sqlReader.Read())
                                {
                                    // id duplicates name id as the identifying field, with the
                                    // caption Unique ID, matching the date checks.
                                    HealthCheckerFeedback.LogTableError("wpnsc", sqlReader, "Duplicate values '" + sqlReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                            "id", "Unique ID", recordCounter == 0);
                                    recordCounter++;
                                    // This wraps at 100000, the same as for the wps_code query.
                                    if (recordCounter == 100000) recordCounter = 0;
                                }
                                sqlReader.Close();
                                sqlReader = null;
                            }
                        }
                    }

                    // Pairs with the Duplicates start time. Both are logged even when cancellation
                    // skipped the queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wpnsc,Summary,Duplicates");
                }
            }

            // Reached on every path, including a missing table, so the LogPhaseStart at the top
            // always has its end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
#endregion wpnsc
}
}
