/*
 * Scans the cstwh table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback, as one partial piece of SqlServerCompanyDatabaseHealthChecker.
 * ValidateTable_cstwh reads the table's column names and builds three column lists: values read
 * only to catch provider conversion failures, dates tested for very old years, and every known
 * column keyed by position. It then applies all three lists in one pass over a SELECT * reader,
 * with a shared firstError flag and batch counter. Separate GROUP BY queries then report duplicate
 * keys, and LEFT OUTER JOIN queries report references with no parent row. Cancellation is checked
 * before each scanned row and before each later query.
 */
#region UsingDirectives

using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation

        #region cstwh

        /// <summary>
        /// Runs the cstwh checks in a fixed order: invalid values in one full scan, then
        /// duplicates, then orphaned foreign keys. Each stage is gated by DoCheckRule for its rule
        /// type. Nothing is returned; every finding goes to HealthCheckerFeedback. The LogStartTime
        /// and LogEndTime calls of a stage share a key string, so each stage is timed separately.
        /// Each stage opens its own reader and closes it when its loop ends, before the next stage
        /// opens another.
        /// </summary>
        private void ValidateTable_cstwh()
        {
            // Opens the reporting phase for this table. The LogPhaseEnd call at the end of the
            // method sits outside the table-exists test, so the phase is closed even when no check
            // runs.
            HealthCheckerFeedback.LogPhaseStart("Table cstwh", "cstwh", "Stock Per Warehouse");

            // When the table is absent, every check is skipped and only the phase start and end
            // are logged. No finding is reported for the missing table itself.
            if (Database.DoesTableExist("cstwh"))
            {
                // This name array drives every later decision: a column is only checked if its
                // exact name is in it. Enumerable.Contains on a string array uses the default,
                // case-sensitive string equality. A column stored as 'CS_REF' would therefore not
                // match 'cs_ref' and would be passed over without any report.
                string[] fieldNames = Database.GetAllFieldNames("cstwh", "");
                // Holds plain column names, read by name through the reader indexer. Each value is
                // read only to see whether the provider can convert it. A column whose read throws
                // InvalidOperationException goes into that row's columnsWithSqlErrors list, so its
                // later case in the switch is skipped for that row.
                var nullableTextFields = new System.Collections.Generic.List<string>();
                // Date columns paired with their position in fieldNames. The date scan uses that
                // position directly as a reader ordinal, so there is no name lookup per row.
                var nullableDateFields = new System.Collections.Generic.List<KeyValuePair<int, string>>();

                // Every column this method has a value rule for, again as (position, name) pairs.
                // Unlike the two lists above, entries are added here without consulting
                // DoCheckRule. The rule type is tested inside each switch case, for every row.
                var allFields = new System.Collections.Generic.List<KeyValuePair<int, string>>();

                // Each entry is added only when the NullableText rule is on and the column exists,
                // so a missing column simply drops out. The list covers id and the 43 cs_ columns
                // that also have range cases below. With all of them present it holds 44 names,
                // which sets how often the batch message appears during the scan.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("id")) nullableTextFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_instock")) nullableTextFields.Add("cs_instock");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_freest")) nullableTextFields.Add("cs_freest");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_alloc")) nullableTextFields.Add("cs_alloc");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_order")) nullableTextFields.Add("cs_order");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_saleord")) nullableTextFields.Add("cs_saleord");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_reordl")) nullableTextFields.Add("cs_reordl");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_reordq")) nullableTextFields.Add("cs_reordq");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_minst")) nullableTextFields.Add("cs_minst");
                // The three cs_supcos columns share one range rule later, -99999999 to 999999999.
                // A conversion failure here removes only the failing column from its range check,
                // and only for the current row; its siblings are still checked.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_supcos1")) nullableTextFields.Add("cs_supcos1");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_supcos2")) nullableTextFields.Add("cs_supcos2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_supcos3")) nullableTextFields.Add("cs_supcos3");
                // cs_supltm1 to cs_supltm3 get the narrowest range in the switch, -99 to 999.
                // cs_shelf and cs_saletim share that range.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_supltm1")) nullableTextFields.Add("cs_supltm1");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_supltm2")) nullableTextFields.Add("cs_supltm2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_supltm3")) nullableTextFields.Add("cs_supltm3");
                // The thirteen cs_iss columns are listed one by one. A fourteenth would need three
                // additions to be checked: a line here, one in allFields and a matching switch
                // case. Without the case it would be scanned but never range-checked.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss1")) nullableTextFields.Add("cs_iss1");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss2")) nullableTextFields.Add("cs_iss2");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss3")) nullableTextFields.Add("cs_iss3");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss4")) nullableTextFields.Add("cs_iss4");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss5")) nullableTextFields.Add("cs_iss5");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss6")) nullableTextFields.Add("cs_iss6");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss7")) nullableTextFields.Add("cs_iss7");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss8")) nullableTextFields.Add("cs_iss8");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss9")) nullableTextFields.Add("cs_iss9");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss10")) nullableTextFields.Add("cs_iss10");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss11")) nullableTextFields.Add("cs_iss11");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss12")) nullableTextFields.Add("cs_iss12");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_iss13")) nullableTextFields.Add("cs_iss13");
                // cs_shelf and cs_saletim sit between the issue columns and the cost columns in
                // every list. The order of the lists only decides the order in which one row's
                // findings are logged.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_shelf")) nullableTextFields.Add("cs_shelf");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_saletim")) nullableTextFields.Add("cs_saletim");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_shldcst")) nullableTextFields.Add("cs_shldcst");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_cost")) nullableTextFields.Add("cs_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_sell")) nullableTextFields.Add("cs_sell");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_lcost")) nullableTextFields.Add("cs_lcost");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_woalloc")) nullableTextFields.Add("cs_woalloc");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_workord")) nullableTextFields.Add("cs_workord");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_compwip")) nullableTextFields.Add("cs_compwip");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_matcost")) nullableTextFields.Add("cs_matcost");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_labcost")) nullableTextFields.Add("cs_labcost");
                // cs_takeqty, cs_takeid and cs_takeadj are listed together, but each has different
                // range limits below: -9999999999..99999999999, -99999..999999 and
                // -99999999..999999999.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_takeqty")) nullableTextFields.Add("cs_takeqty");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_takeid")) nullableTextFields.Add("cs_takeid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_takeadj")) nullableTextFields.Add("cs_takeadj");
                // cs_lc and cs_llc are the only columns whose range breaches are logged as
                // warnings instead of errors. A read failure on either of them is still logged as
                // an error, like any other column in this list.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_lc")) nullableTextFields.Add("cs_lc");
                if (DoCheckRule(HealthCheckerRuleTypes.NullableText) && fieldNames.Contains("cs_llc")) nullableTextFields.Add("cs_llc");
                // The index taken from fieldNames becomes the Key and is later passed as an
                // ordinal to a reader opened with SELECT *. This assumes the reader returns
                // columns in the same order GetAllFieldNames listed them.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime) && fieldNames.Contains("datecreated")) nullableDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime) && fieldNames.Contains("datemodified")) nullableDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime) && fieldNames.Contains("cs_lastiss")) nullableDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lastiss"), "cs_lastiss"));
                // At most seven date columns are tested. cs_lastiss, cs_lastrct, cs_wardate,
                // cs_lupdate and cs_takedte have no switch case, so the year test in the scan is
                // their only value check. datecreated and datemodified also get a mandatory-value
                // case.
                if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime) && fieldNames.Contains("cs_lastrct")) nullableDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lastrct"), "cs_lastrct"));
                if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime) && fieldNames.Contains("cs_wardate")) nullableDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_wardate"), "cs_wardate"));
                if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime) && fieldNames.Contains("cs_lupdate")) nullableDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lupdate"), "cs_lupdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime) && fieldNames.Contains("cs_takedte")) nullableDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_takedte"), "cs_takedte"));


                // allFields collects up to 49 columns with no rule gate: id, the two audit dates,
                // state, the key pair cs_whar and cs_ref, and the 43 numeric cs_ columns. The
                // switch below walks the list from first to last, so this order sets the report
                // order within a row.
                if (fieldNames.Contains("id")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state gets a mandatory check from this entry. The treatPrimaryAsWarning test
                // reads state by name and checks fieldNames on its own, so it does not depend on
                // this entry.
                if (fieldNames.Contains("state")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                // cs_whar and cs_ref form the pair passed as 'cs_ref|cs_whar' with almost every
                // report from this method. The duplicate query further down groups on the same
                // pair.
                if (fieldNames.Contains("cs_whar")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_whar"), "cs_whar"));
                if (fieldNames.Contains("cs_ref")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_ref"), "cs_ref"));
                // From here on, every entry is a numeric column with its own min and max case in
                // the switch. The position stored for each one is what IsDBNull and GetDecimalSafe
                // receive.
                if (fieldNames.Contains("cs_instock")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_instock"), "cs_instock"));
                if (fieldNames.Contains("cs_freest")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_freest"), "cs_freest"));
                if (fieldNames.Contains("cs_alloc")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_alloc"), "cs_alloc"));
                if (fieldNames.Contains("cs_order")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_order"), "cs_order"));
                if (fieldNames.Contains("cs_saleord")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_saleord"), "cs_saleord"));
                if (fieldNames.Contains("cs_reordl")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_reordl"), "cs_reordl"));
                if (fieldNames.Contains("cs_reordq")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_reordq"), "cs_reordq"));
                if (fieldNames.Contains("cs_minst")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_minst"), "cs_minst"));
                if (fieldNames.Contains("cs_supcos1")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supcos1"), "cs_supcos1"));
                if (fieldNames.Contains("cs_supcos2")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supcos2"), "cs_supcos2"));
                if (fieldNames.Contains("cs_supcos3")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supcos3"), "cs_supcos3"));
                if (fieldNames.Contains("cs_supltm1")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supltm1"), "cs_supltm1"));
                if (fieldNames.Contains("cs_supltm2")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supltm2"), "cs_supltm2"));
                if (fieldNames.Contains("cs_supltm3")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supltm3"), "cs_supltm3"));
                if (fieldNames.Contains("cs_iss1")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss1"), "cs_iss1"));
                if (fieldNames.Contains("cs_iss2")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss2"), "cs_iss2"));
                if (fieldNames.Contains("cs_iss3")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss3"), "cs_iss3"));
                if (fieldNames.Contains("cs_iss4")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss4"), "cs_iss4"));
                if (fieldNames.Contains("cs_iss5")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss5"), "cs_iss5"));
                if (fieldNames.Contains("cs_iss6")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss6"), "cs_iss6"));
                if (fieldNames.Contains("cs_iss7")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss7"), "cs_iss7"));
                if (fieldNames.Contains("cs_iss8")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss8"), "cs_iss8"));
                if (fieldNames.Contains("cs_iss9")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss9"), "cs_iss9"));
                if (fieldNames.Contains("cs_iss10")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss10"), "cs_iss10"));
                if (fieldNames.Contains("cs_iss11")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss11"), "cs_iss11"));
                if (fieldNames.Contains("cs_iss12")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss12"), "cs_iss12"));
                if (fieldNames.Contains("cs_iss13")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss13"), "cs_iss13"));
                if (fieldNames.Contains("cs_shelf")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_shelf"), "cs_shelf"));
                if (fieldNames.Contains("cs_saletim")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_saletim"), "cs_saletim"));
                if (fieldNames.Contains("cs_shldcst")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_shldcst"), "cs_shldcst"));
                if (fieldNames.Contains("cs_cost")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_cost"), "cs_cost"));
                if (fieldNames.Contains("cs_sell")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_sell"), "cs_sell"));
                if (fieldNames.Contains("cs_lcost")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lcost"), "cs_lcost"));
                if (fieldNames.Contains("cs_woalloc")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_woalloc"), "cs_woalloc"));
                if (fieldNames.Contains("cs_workord")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_workord"), "cs_workord"));
                if (fieldNames.Contains("cs_compwip")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_compwip"), "cs_compwip"));
                if (fieldNames.Contains("cs_matcost")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_matcost"), "cs_matcost"));
                if (fieldNames.Contains("cs_labcost")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_labcost"), "cs_labcost"));
                if (fieldNames.Contains("cs_takeqty")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_takeqty"), "cs_takeqty"));
                if (fieldNames.Contains("cs_takeid")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_takeid"), "cs_takeid"));
                if (fieldNames.Contains("cs_takeadj")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_takeadj"), "cs_takeadj"));
                if (fieldNames.Contains("cs_lc")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lc"), "cs_lc"));
                // After this line allFields is empty only when the table has none of the 49 known
                // columns.
                if (fieldNames.Contains("cs_llc")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_llc"), "cs_llc"));

                // allFields has no rule gate, so this condition holds for any cstwh table with at
                // least one known column. The full scan therefore runs even when every value rule
                // is off; only the DoCheckRule calls inside the cases then stop reports.
                if (nullableTextFields.Count > 0 || nullableDateFields.Count > 0 || allFields.Count > 0)
                {

                    // Announces the scan stage. The numbered batch messages logged inside the loop
                    // follow this one.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Starts the timer for the invalid-values stage. The same key string is passed
                    // to LogEndTime after the reader block, so the stage is timed as one unit.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,Summary,Invalid values");

                    // Fetches every column of every row. The three lists together can name any of
                    // the table's columns, and the date and range checks address them by ordinal,
                    // so nothing narrower would serve all of them.
                    var sql = @"SELECT * FROM [cstwh]";

                    // A null result skips the whole scan without a report. The stage's end time is
                    // still logged below.
                    var reader = Database.GetDataReader(sql, "cstwh", "");

                    if (reader != null)
                    {
                        // Counts nullable-text reads, not rows, across the whole scan. It returns
                        // to zero each time it reaches 100000.
                        int count = 0;
                        // Shared by every finding in the scan. It starts true, goes to the first
                        // logged finding, and is cleared after each one, so only the first finding
                        // of the whole table is passed with true. The date reports pass a literal
                        // true and leave this flag unchanged.
                        bool firstError = true;
                        // Number of batch messages logged so far. It is pre-incremented, so the
                        // first message reads 'batch 1'.
                        int batch = 0;
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancelled run stops at a
                        // row boundary and falls through to close the reader. Findings already
                        // logged for earlier rows remain in the result.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Recreated for each row. A column that fails to convert on one row is
                            // therefore checked normally again on the next.
                            var columnsWithSqlErrors = new System.Collections.Generic.List<string>();
                            // Reads each listed column by name so that the provider's conversion
                            // runs. A value the provider cannot represent throws here and is
                            // caught and reported, not left for a later check.
                            foreach (var field in nullableTextFields)
                            {
                                try
                                {
                                    // ToString on a DBNull value gives an empty string, so NULL
                                    // columns pass this step without an exception.
                                    fieldValue = reader[field].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The provider's message is matched by prefix to choose the
                                    // wording: an undeterminable Decimal is reported as a value
                                    // too large for the field. Any other InvalidOperationException
                                    // gets the generic wording with the original message appended.
                                    // So does this one if the provider words it differently.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(
                                            "cstwh", 
                                            reader, 
                                            $"Cannot read value from 'cstwh.{field}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "cs_ref|cs_whar", 
                                            "Stock Reference|Warehouse Code", 
                                            firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError(
                                            "cstwh", 
                                            reader, 
                                            $"Cannot read value from 'cstwh.{field}'. Reason: {ioe.Message}.",
                                            "cs_ref|cs_whar", 
                                            "Stock Reference|Warehouse Code",
                                            firstError);

                                    // Only this catch adds the column to the row's skip list. Its
                                    // mandatory or range case below is then not run on a value
                                    // already known to be unreadable.
                                    columnsWithSqlErrors.Add(field);
                                    firstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is reported with its message, but the
                                    // column is not added to columnsWithSqlErrors. Its case in the
                                    // switch below still runs for this row.
                                    HealthCheckerFeedback.LogTableError(
                                            "cstwh", 
                                            reader, 
                                            $"Cannot read value from 'cstwh.{field}'. Reason: {ex.Message}.",
                                            "cs_ref|cs_whar", 
                                            "Stock Reference|Warehouse Code",
                                            firstError);
                                    firstError = false;
                                }

                                // Needed for correct batching
                                count++;
                                // With all 44 columns present the counter advances 44 times per
                                // row, so the message appears about every 2273 rows (100000 / 44 =
                                // 2272.7). Fewer listed columns stretch the interval. With the
                                // NullableText rule off the list is empty, and no batch messages
                                // are logged.
                                if (count == 100000)
                                {
                                    // Prefix increment: the first message says batch 1, the next
                                    // batch 2, and so on for the rest of the scan.
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {++batch}");
                                    count = 0;
                                }
                            }
                            // Date checks run on every row whatever the text reads produced,
                            // because columnsWithSqlErrors is not consulted for dates.
                            foreach (var field in nullableDateFields)
                            {
                                // NULL dates are skipped. A non-null date goes further only if its
                                // year is before 1899. Example: 15/03/1950 passes silently,
                                // 01/01/1800 becomes a warning and 01/01/1700 an error.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    // Reads the value a second time so the message can show it.
                                    // The ordinal comes from the list key, not from a name lookup.
                                    System.DateTime errorFieldValue = reader.GetDateTime(field.Key);
                                    // 1753 is the earliest year SQL Server's datetime type
                                    // accepts. Years 1753 to 1898 are therefore only flagged as
                                    // suspect, while earlier years are errors. These reports
                                    // identify the row by 'id', not by the cs_ref|cs_whar pair
                                    // used elsewhere.
                                    if (errorFieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("cstwh", reader, $"Invalid date '{errorFieldValue.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, $"Suspect date '{errorFieldValue.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // In all cases but one the fcstwh.state is 1. The only one I've found so far that is 2 is a history record. Therefore allowing warnings
                            // rather than errors in this case
                            bool treatPrimaryAsWarning = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            // Walks the known columns in list order. treatPrimaryAsWarning is
                            // computed once per row and is used only by the six mandatory-value
                            // cases, never by the range cases.
                            foreach (var field in allFields)
                            {
                                // Skips a column whose read threw InvalidOperationException on
                                // this row. The skip list holds names, so the test uses
                                // field.Value rather than the ordinal.
                                if (!columnsWithSqlErrors.Contains(field.Value))
                                {
                                    // Dispatches on the column name, so each case label must equal
                                    // the name added to allFields exactly. A column added to
                                    // allFields without a matching case, or spelled differently,
                                    // matches nothing and gets no report.
                                    switch (field.Value)
                                    {
                                        // id must hold a value. It is read through GetInt32Safe,
                                        // so it is treated as an integer column here.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueMissing))
                                            {
                                                // && binds tighter than ||, so this reads as NULL,
                                                // or (zero and not a pre-migration check). Example:
                                                // a NULL id is reported in every mode. An id of 0 is
                                                // reported in a normal run but accepted in a
                                                // pre-migration health check. An id of 5 is never
                                                // reported here.
                                                if (reader.IsDBNull(field.Key) || HealthCheckerExtensionMethods.GetInt32Safe(reader, field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // For a row whose state reads as "2", the same
                                                    // finding is logged as a warning instead of an
                                                    // error. The message text and key columns are the
                                                    // same either way.
                                                    if (treatPrimaryAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, "Field 'cstwh.id' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader, "Field 'cstwh.id' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // datecreated counts as empty when it is NULL or equals
                                        // VariantBlankDate. Any other date, however old, passes
                                        // this case and is left to the date scan above.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueMissing))
                                            {
                                                // GetDateTime runs only when the value is not NULL,
                                                // because || stops at the first true operand.
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (treatPrimaryAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, "Field 'cstwh.datecreated' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader, "Field 'cstwh.datecreated' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // datemodified follows the same rule as datecreated: NULL
                                        // or VariantBlankDate is reported, as a warning when state
                                        // is "2".
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueMissing))
                                            {
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (treatPrimaryAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, "Field 'cstwh.datemodified' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader, "Field 'cstwh.datemodified' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // state is read as a 16-bit integer, and NULL or 0 counts
                                        // as missing. treatPrimaryAsWarning needs state to read as
                                        // "2", so a row that fails here never takes the warning
                                        // branch and is logged as an error.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueMissing))
                                            {
                                                // The NULL test comes first, so GetInt16Safe only
                                                // runs on a present value.
                                                if (reader.IsDBNull(field.Key) || HealthCheckerExtensionMethods.GetInt16Safe(reader, field.Key) == 0)
                                                {
                                                    if (treatPrimaryAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, "Field 'cstwh.state' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader, "Field 'cstwh.state' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // cs_whar must be a non-empty string. NULL, or an empty
                                        // string from GetStringSafe, is reported.
                                        case "cs_whar":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueMissing))
                                            {
                                                if (reader.IsDBNull(field.Key) || HealthCheckerExtensionMethods.GetStringSafe(reader, field.Key) == "")
                                                {
                                                    if (treatPrimaryAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, "Field 'cstwh.cs_whar' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader, "Field 'cstwh.cs_whar' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // cs_ref follows the same non-empty rule as cs_whar.
                                        // Together they form the key that the duplicate stage
                                        // groups on below.
                                        case "cs_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueMissing))
                                            {
                                                if (reader.IsDBNull(field.Key) || HealthCheckerExtensionMethods.GetStringSafe(reader, field.Key) == "")
                                                {
                                                    if (treatPrimaryAsWarning)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, "Field 'cstwh.cs_ref' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader, "Field 'cstwh.cs_ref' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // cs_instock is range-checked between -99999999 and
                                        // 999999999. NULL and zero skip both checks; zero is
                                        // inside the range anyway. Example: -100000000 logs the
                                        // minimum error, 1000000000 logs the maximum error, and
                                        // 250 logs nothing. The two checks are independent, each
                                        // behind its own rule switch.
                                        case "cs_instock":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                // IsDBNull guards the decimal read, so
                                                // GetDecimalSafe is only called on a present value.
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // The m suffix makes this bound a decimal. The other
                                                    // cases use int or long literals, which convert to
                                                    // decimal implicitly. The message below repeats the
                                                    // bound as literal text, so a change to one needs
                                                    // the same change to the other.
                                                    var minimumValue = -99999999m;
                                                    // The value read into fieldValueToBeChecked serves
                                                    // the zero test and the message. The comparison
                                                    // itself is made by FieldValueIsLess on the column
                                                    // ordinal.
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_instock' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code",
                                                                                     firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // A plain int literal: var makes maximumValue an
                                                    // int, and 999999999 is below Int32.MaxValue
                                                    // (2147483647).
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        // The maximum quoted in this message is literal text
                                                        // and does not follow the variable above.
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_instock' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_freest has the widest range here, -99999999999 to
                                        // 999999999999. Example: 1000000000000 logs the maximum
                                        // error, and -5 passes.
                                        case "cs_freest":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Eleven nines exceed Int32, so var infers long for
                                                    // this literal. A long of this size converts to
                                                    // decimal without loss.
                                                    var minimumValue = -99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_freest' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Twelve nines, also inferred as long.
                                                    var maximumValue = 999999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        // As elsewhere, the quoted maximum is typed into the
                                                        // message. It must be edited along with the variable
                                                        // to stay accurate.
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_freest' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_alloc allows -99999999 to 999999999. cs_order,
                                        // cs_saleord, the cs_supcos columns, cs_shldcst and the
                                        // cost columns further down use the same limits. Example:
                                        // -123456789 is below the minimum and is logged.
                                        case "cs_alloc":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // An int bound here, against the decimal literal
                                                    // used for cs_instock; both stand for -99999999.
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_alloc' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // 999999999 fits in an int, so var infers int. It is
                                                    // widened to decimal for the comparison.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        // The limit in this message is typed by hand. If the
                                                        // bound above changes, this text must change too, or
                                                        // reports will quote the old maximum.
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_alloc' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_order allows -99999999 to 999999999. Example:
                                        // 2000000000 exceeds the maximum and is logged, while 0 is
                                        // skipped before any comparison.
                                        case "cs_order":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Same int bound as cs_alloc.
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_order' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Same maximum as cs_alloc.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_order' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_saleord allows -99999999 to 999999999 and is checked
                                        // only when the value is non-null and non-zero. Example:
                                        // -99999999.5 would be compared, while NULL never reaches
                                        // FieldValueIsLess.
                                        case "cs_saleord":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_saleord' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // The maximum repeats the cs_alloc limit.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_saleord' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_reordl allows -9999999 to 99999999, one digit
                                        // narrower on each side than cs_alloc. Example: 100000000
                                        // is logged as above the maximum, and 99999998 passes.
                                        case "cs_reordl":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Seven nines, an int.
                                                    var minimumValue = -9999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_reordl' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Eight nines, an int; the message below quotes it
                                                    // as '99999999'.
                                                    var maximumValue = 99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_reordl' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_reordq shares cs_reordl's limits of -9999999 to
                                        // 99999999. Example: -10000000 is reported as below the
                                        // minimum.
                                        case "cs_reordq":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_reordq' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Same maximum as cs_reordl.
                                                    var maximumValue = 99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_reordq' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_minst also allows -9999999 to 99999999. A value such
                                        // as 123456789 is reported as too large.
                                        case "cs_minst":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_minst' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Same maximum as cs_reordl and cs_reordq.
                                                    var maximumValue = 99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_minst' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_supcos1 allows -99999999 to 999999999. The three
                                        // cs_supcos cases differ only in the column name each one
                                        // reports.
                                        case "cs_supcos1":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supcos1' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supcos1' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_supcos2 has the same limits as cs_supcos1. Example:
                                        // 1500000000 is reported as above 999999999.
                                        case "cs_supcos2":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supcos2' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Same maximum as cs_supcos1.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supcos2' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_supcos3 has the same limits. Example: -100000000 logs
                                        // the minimum error.
                                        case "cs_supcos3":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supcos3' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Same maximum as the other cs_supcos cases.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supcos3' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_supltm1 allows only -99 to 999. Example: 1000 is
                                        // reported as too large, -100 as too small, and 30 passes.
                                        case "cs_supltm1":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // -99 and 999 are int literals, widened to decimal
                                                    // for the decimal-typed comparison. The message
                                                    // shows the value exactly as GetDecimalSafe returned
                                                    // it.
                                                    var minimumValue = -99;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supltm1' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Three-digit maximum shared by all small-range
                                                    // columns: cs_supltm1 to 3, cs_shelf and cs_saletim.
                                                    var maximumValue = 999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supltm1' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_supltm2 allows -99 to 999, the same as cs_supltm1.
                                        // Example: 1200 is logged as too large.
                                        case "cs_supltm2":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supltm2' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Same three-digit maximum.
                                                    var maximumValue = 999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supltm2' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_supltm3 allows -99 to 999. Example: -250 logs the
                                        // minimum error.
                                        case "cs_supltm3":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supltm3' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Same three-digit maximum.
                                                    var maximumValue = 999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_supltm3' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss1 allows -9999999999 to 99999999999: ten nines
                                        // below zero, eleven above. Example: 100000000000 exceeds
                                        // the maximum and -10000000000 is below the minimum.
                                        // cs_iss2 to cs_iss13 repeat this case with only the name
                                        // changed.
                                        case "cs_iss1":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Ten nines exceed Int32, so var makes this a long.
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss1' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Eleven nines, also a long.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss1' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss2 has the same limits as cs_iss1. Example:
                                        // 250000000000 is reported as too large.
                                        case "cs_iss2":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long literal, as in cs_iss1.
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss2' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum, as in cs_iss1.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss2' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss3 has the same limits. Example: -20000000000 is
                                        // reported as too small.
                                        case "cs_iss3":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss3' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss3' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss4 has the same limits; a NULL value skips both
                                        // checks.
                                        case "cs_iss4":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss4' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss4' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss5 has the same limits. Example: 42 passes, and
                                        // 123456789012 is reported as too large.
                                        case "cs_iss5":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss5' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss5' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss6 has the same limits; zero is never compared.
                                        case "cs_iss6":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss6' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss6' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss7 has the same limits. Example: -12345678901 is
                                        // reported as below the minimum.
                                        case "cs_iss7":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss7' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss7' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss8 has the same limits and reports under its own
                                        // column name.
                                        case "cs_iss8":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss8' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss8' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss9 has the same limits. Example: 99999999998
                                        // passes, and 199999999999 is reported.
                                        case "cs_iss9":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss9' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss9' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss10 has the same limits. Its label must stay
                                        // 'cs_iss10' to match the allFields entry.
                                        case "cs_iss10":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss10' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss10' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss11 has the same limits; a read failure earlier in
                                        // the row skips this case.
                                        case "cs_iss11":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss11' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss11' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss12 has the same limits. Example: -50000000000 is
                                        // reported as too small.
                                        case "cs_iss12":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss12' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss12' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_iss13 is the last issue case, with the same limits as
                                        // cs_iss1.
                                        case "cs_iss13":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss13' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Long maximum shared by all thirteen issue columns.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_iss13' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_shelf allows -99 to 999. Example: 1095 is reported as
                                        // above the maximum, and 365 passes.
                                        case "cs_shelf":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_shelf' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Three-digit maximum, an int.
                                                    var maximumValue = 999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_shelf' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_saletim allows -99 to 999. Example: -120 is reported
                                        // as below the minimum.
                                        case "cs_saletim":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_saletim' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Three-digit maximum, an int.
                                                    var maximumValue = 999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_saletim' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_shldcst allows -99999999 to 999999999. Example:
                                        // 1000000000 logs the maximum error.
                                        case "cs_shldcst":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_shldcst' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_shldcst' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_cost allows -99999999 to 999999999. It is the first
                                        // of eight cost columns with these limits, ending at
                                        // cs_labcost.
                                        case "cs_cost":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_cost' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_cost' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_sell has the same limits as cs_cost. Example:
                                        // -100000001 is reported as too small.
                                        case "cs_sell":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_sell' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_sell' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_lcost has the same limits as cs_cost.
                                        case "cs_lcost":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_lcost' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_lcost' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_woalloc has the same limits. Example: 2500000000 is
                                        // reported as too large.
                                        case "cs_woalloc":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_woalloc' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_woalloc' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_workord has the same limits; NULL and zero are never
                                        // compared.
                                        case "cs_workord":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_workord' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_workord' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_compwip has the same limits. Example: -500000000 is
                                        // reported as below the minimum.
                                        case "cs_compwip":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_compwip' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_compwip' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_matcost has the same limits as the other cost
                                        // columns.
                                        case "cs_matcost":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_matcost' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_matcost' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_labcost is the last of the eight cost columns with
                                        // -99999999 to 999999999.
                                        case "cs_labcost":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_labcost' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_labcost' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_takeqty allows -9999999999 to 99999999999, the same
                                        // as the cs_iss columns. Example: 100000000000 is reported
                                        // as too large.
                                        case "cs_takeqty":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Ten nines, inferred as long.
                                                    var minimumValue = -9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_takeqty' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Eleven nines, inferred as long.
                                                    var maximumValue = 99999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_takeqty' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_takeid allows -99999 to 999999. Example: 1000000 is
                                        // reported as too large, -100000 as too small, and 12
                                        // passes.
                                        case "cs_takeid":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Five nines, an int.
                                                    var minimumValue = -99999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_takeid' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Six nines, an int; the message below quotes it as
                                                    // '999999'.
                                                    var maximumValue = 999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_takeid' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_takeadj allows -99999999 to 999999999, the same as
                                        // cs_alloc. Example: -100000000 is reported as too small.
                                        case "cs_takeadj":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    var minimumValue = -99999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_takeadj' value '{fieldValueToBeChecked}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Nine nines, an int.
                                                    var maximumValue = 999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", reader,
                                                                                     $"Field 'cstwh.cs_takeadj' value '{fieldValueToBeChecked}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_lc allows -999999999 to 9999999999, but breaches go
                                        // to LogTableWarning, not LogTableError. Example:
                                        // 10000000000 becomes a warning rather than an error.
                                        case "cs_lc":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // -999999999 fits in Int32, so this bound is an int,
                                                    // while the maximum below is a long.
                                                    var minimumValue = -999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        // This message interpolates minimumValue, so editing
                                                        // the bound keeps the quoted minimum accurate
                                                        // without touching the text. The other cases use
                                                        // literal text instead.
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, $"Field 'cstwh.cs_lc' value '{fieldValueToBeChecked}' is less than the expected minimum value '{minimumValue}' for this field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code",
                                                                                     firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Ten nines exceed Int32, so var infers long.
                                                    var maximumValue = 9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        // The maximum is interpolated from the variable, and
                                                        // the finding is a warning.
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, $"Field 'cstwh.cs_lc' value '{fieldValueToBeChecked}' is greater than the expected maximum value '{maximumValue}' for this field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code",
                                                                                     firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;
                                        // cs_llc uses cs_lc's limits and warning level. Example:
                                        // -1000000000 is reported as a warning below the minimum.
                                        case "cs_llc":
                                            // Process minimum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueLessThanMinimum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // An int bound, as for cs_lc.
                                                    var minimumValue = -999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsLess<decimal>(field.Key, minimumValue))
                                                    {
                                                        // Warning with the bound interpolated from
                                                        // minimumValue.
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, $"Field 'cstwh.cs_llc' value '{fieldValueToBeChecked}' is less than the expected minimum value '{minimumValue}' for this field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code",
                                                                                     firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Process maximum value checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    decimal fieldValueToBeChecked = reader.GetDecimalSafe(field.Key);
                                                    // Ten nines, inferred as long.
                                                    var maximumValue = 9999999999;
                                                    if (0 != fieldValueToBeChecked && reader.FieldValueIsGreater<decimal>(field.Key, maximumValue))
                                                    {
                                                        // Warning with the bound interpolated from
                                                        // maximumValue.
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", reader, $"Field 'cstwh.cs_llc' value '{fieldValueToBeChecked}' is greater than the expected maximum value '{maximumValue}' for this field", "cs_ref|cs_whar", "Stock Reference|Warehouse Code",
                                                                                     firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            
                                            break;

                                    }
                                }
                            }
                        }
                        // Reached after the last row, or when cancellation stops the loop. The
                        // reader is closed before the stage timer ends.
                        reader.Close();
                        reader = null;
                    }

                    // Logged even when GetDataReader returned null, so every started scan stage
                    // also records an end time.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,Summary,Invalid values");
                }

                // The duplicate stage has two independent queries: the cs_ref/cs_whar pair, and
                // id. Its start and end times are logged whenever the rule is on, even if both
                // queries are then skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeyMatches))
                {
                    // Timer key for the duplicate stage; LogEndTime below passes the same string.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,Summary,Duplicates");
                    // Both key columns must exist. A table missing either one gets no pair check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_ref") && fieldNames.Contains("cs_whar"))
                    {
                        // Logged only when the pair query is about to run.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per duplicated key pair, not one per copy. Example:
                        // three rows with cs_ref 'A' and cs_whar 'W1' produce a single result row
                        // with count 3, and so a single report.
                        var reader = Database.GetDataReader("SELECT [cs_ref],[cs_whar], count(*) FROM [cstwh] GROUP BY [cs_ref],[cs_whar] HAVING count(*) > 1", "cstwh", "");
                        if (reader != null)
                        {
                            int count = 0;
                            // This loop does not test cancellation: once the query returns, every
                            // duplicate group is reported.
                            while (reader.Read())
                            {
                                // The message shows the duplicated values, obtained through
                                // GetExpression with the same pipe-joined column list. The last
                                // argument is true for the first group and then every 100000th
                                // one, as traced on the next line.
                                HealthCheckerFeedback.LogTableError("cstwh", reader, $"Duplicate values '{reader.GetExpression("cs_ref|cs_whar")}' found in 'cs_ref|cs_whar'. This should be unique.", "cs_ref|cs_whar", "Stock Reference|Warehouse Code",
                                      count == 0);
                                // Increments, then wraps to 0 at 100000. Trace: count 0 makes the
                                // first group pass true, then becomes 1. After the 100000th group
                                // it reaches 100000 and is reset to 0, so the 100001st group
                                // passes true again.
                                count = (++count >= 100000) ? 0 : count;
                            }
                            // Closes the pair reader before the id query opens its own.
                            reader.Close();
                            reader = null;
                        }
                    }
                    // id duplicates are not checked in a pre-migration health check, the same mode
                    // in which a zero id is accepted in the scan. GROUP BY puts all NULL ids in
                    // one group, so several NULL ids would be reported as one duplicate.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Same GROUP BY ... HAVING count(*) > 1 pattern, on id alone.
                        var reader = Database.GetDataReader("SELECT [id], count(*) FROM [cstwh] GROUP BY [id] HAVING count(*) > 1", "cstwh", "");
                        if (reader != null)
                        {
                            int count = 0;
                            while (reader.Read())
                            {
                                // Reported against 'id' with the label 'Id', not the key pair used
                                // by the other reports.
                                HealthCheckerFeedback.LogTableError("cstwh", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id",
                                      count == 0);
                                // Same 100000 wrap as the pair query, with its own counter
                                // starting at 0.
                                count = (++count >= 100000) ? 0 : count;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    // Closes the duplicate stage timer. It runs even when both queries were
                    // skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,Summary,Duplicates");
                }


                // Four orphan checks follow, one per reference column. Each one is skipped when
                // the child column is absent here, or when the parent table lacks its key column.
                if (DoCheckRule(HealthCheckerRuleTypes.ForeignKeyIntegrity))
                {
                    // cs_ref is matched against cname.cn_ref.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_ref"))
                    {
                        // Each orphan check has its own timer key naming the parent table. The
                        // timer starts only after the child column is confirmed.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's columns are fetched separately. If cname lacks cn_ref, the
                        // query is not run and nothing is reported, though this timer still starts
                        // and ends.
                        string[] cnameFieldNames = Database.GetAllFieldNames("cname", "cstwh");
                        if (cnameFieldNames.Contains("cn_ref"))
                        {
                            // The LEFT OUTER JOIN keeps every cstwh row and leaves parent columns
                            // NULL where no cname row matches, so 'parent.cn_ref is null' picks
                            // out the orphans. The <> '' test drops empty references, and a NULL
                            // reference fails that comparison too. Example: cs_ref 'X1' with no
                            // cname row 'X1' is reported, but cs_ref '' is not.
                            var reader = Database.GetDataReader("SELECT child.* FROM [cstwh] child LEFT OUTER JOIN [cname] parent on child.[cs_ref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cs_ref] <> '') ", "cstwh", "");
                            if (reader != null)
                            {
                                int count = 0;
                                while (reader.Read())
                                {
                                    // ToKeyDisplayText formats the foreign key value for the
                                    // message. The row itself is still identified by the
                                    // cs_ref|cs_whar pair.
                                    HealthCheckerFeedback.LogTableError("cstwh", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '"+reader["cs_ref"].ToKeyDisplayText()+"'", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", count == 0);

                                    // Same wrap at 100000 as the duplicate checks, so the true
                                    // flag recurs every 100000 orphans.
                                    count = (++count >= 100000) ? 0 : count;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Ends the cname timer whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,cname,Orphans");
                    }
                    // cs_supp1 is matched against pname.pn_account. It is in none of the value
                    // lists above, so this is its only check in this method.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_supp1"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // As with cname, a pname table without pn_account skips the query.
                        string[] pnameFieldNames = Database.GetAllFieldNames("pname", "cstwh");
                        if (pnameFieldNames.Contains("pn_account"))
                        {
                            // Same join pattern: cstwh rows whose non-empty cs_supp1 has no pname
                            // row with that pn_account.
                            var reader = Database.GetDataReader("SELECT child.* FROM [cstwh] child LEFT OUTER JOIN [pname] parent on child.[cs_supp1] = parent.[pn_account] where parent.[pn_account] is null and (child.[cs_supp1] <> '') ", "cstwh", "");
                            if (reader != null)
                            {
                                int count = 0;
                                while (reader.Read())
                                {
                                    // The message quotes cs_supp1, while the row is still
                                    // identified by cs_ref|cs_whar.
                                    HealthCheckerFeedback.LogTableError("cstwh", reader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '"+reader["cs_supp1"].ToKeyDisplayText()+"'", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", count == 0);

                                    // Same 100000 wrap, with a counter local to this query.
                                    count = (++count >= 100000) ? 0 : count;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Ends the pname timer whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,pname,Orphans");
                    }
                    // cs_takepr is matched against ctakepr.ctk_code. Like cs_supp1, it gets no
                    // other check in this method.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_takepr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,ctakepr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // A ctakepr table without ctk_code skips the query, leaving only the timer
                        // entries.
                        string[] ctakeprFieldNames = Database.GetAllFieldNames("ctakepr", "cstwh");
                        if (ctakeprFieldNames.Contains("ctk_code"))
                        {
                            // Orphan query for cs_takepr. Empty and NULL references are excluded,
                            // as in the other joins.
                            var reader = Database.GetDataReader("SELECT child.* FROM [cstwh] child LEFT OUTER JOIN [ctakepr] parent on child.[cs_takepr] = parent.[ctk_code] where parent.[ctk_code] is null and (child.[cs_takepr] <> '') ", "cstwh", "");
                            if (reader != null)
                            {
                                int count = 0;
                                while (reader.Read())
                                {
                                    // The message quotes the cs_takepr value that has no ctakepr
                                    // parent.
                                    HealthCheckerFeedback.LogTableError("cstwh", reader, "Referential integrity issue. No matching record can be found in 'ctakepr' for foreign key '"+reader["cs_takepr"].ToKeyDisplayText()+"'", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", count == 0);

                                    count = (++count >= 100000) ? 0 : count;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Ends the ctakepr timer whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,ctakepr,Orphans");
                    }
                    // cs_whar is matched against cware.cw_code, covering the warehouse half of the
                    // key pair.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_whar"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // A cware table without cw_code skips the query.
                        string[] cwareFieldNames = Database.GetAllFieldNames("cware", "cstwh");
                        if (cwareFieldNames.Contains("cw_code"))
                        {
                            // Reports rows whose non-empty warehouse code has no cware row. A NULL
                            // or empty cs_whar is caught only by the mandatory check in the scan,
                            // and only when that rule is on.
                            var reader = Database.GetDataReader("SELECT child.* FROM [cstwh] child LEFT OUTER JOIN [cware] parent on child.[cs_whar] = parent.[cw_code] where parent.[cw_code] is null and (child.[cs_whar] <> '') ", "cstwh", "");
                            if (reader != null)
                            {
                                int count = 0;
                                while (reader.Read())
                                {
                                    // The message quotes the unmatched cs_whar value.
                                    HealthCheckerFeedback.LogTableError("cstwh", reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '"+reader["cs_whar"].ToKeyDisplayText()+"'", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", count == 0);

                                    count = (++count >= 100000) ? 0 : count;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Ends the cware timer whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,cware,Orphans");
                    }
                    // Logs an end time under the general orphans key after the four per-parent
                    // timers. It is reached whenever the foreign-key rule is on.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,Orphans");
                }
            }

            // Closes the phase opened at the top of the method. It runs whether or not the table
            // existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

        #endregion
    }
}
