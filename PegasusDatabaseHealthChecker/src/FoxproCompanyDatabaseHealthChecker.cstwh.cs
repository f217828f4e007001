/*
 * Validates the cstwh table of a company database and reports every finding through
 * HealthCheckerFeedback, as one partial piece of FoxproCompanyDatabaseHealthChecker. After
 * confirming the table exists, it reads the table's field names once and builds three lists of
 * fields to check, filtered by which fields are present and, for two of the lists, by which rule
 * types are enabled. A single forward pass over all records then tests readability, very old
 * dates, empty key values and numeric ranges. SQL queries follow, looking for duplicate keys and
 * for foreign keys with no parent row in four other tables. Each stage checks the shared
 * cancellation flag before it starts.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the enabled checks on cstwh in a fixed order: invalid values, then duplicates, then
        /// orphans. Each stage is gated by DoCheckRule for its rule type and by field presence, so
        /// a table that lacks a column skips the checks that need it rather than failing. Nothing
        /// is returned. All results go to HealthCheckerFeedback, and the only data carried between
        /// stages is the fieldNames array read at the start.
        /// </summary>
        private void ValidateTable_cstwh()
        {
            // Opens the logging phase for this table. It pairs with the LogPhaseEnd call at the
            // very end of the method, which sits outside the existence test, so the phase is
            // closed even when the table is missing and every check is skipped.
            HealthCheckerFeedback.LogPhaseStart("Table cstwh", "cstwh", "Stock Per Warehouse");
            // When the table is absent, nothing else is attempted and control goes straight to
            // LogPhaseEnd. No error is logged here for the missing table.
            if (Database.DoesTableExist("cstwh"))
            {
                // Field names are read once and reused by every later stage, both for Contains
                // tests and for working out reader ordinals. The ordinal arithmetic below relies
                // on this array listing fields in the same order as the columns returned by SELECT
                // *.
                var fieldNames = Database.GetAllFieldNames("cstwh", string.Empty);
                // Fields whose raw value is read and converted to text for each record, only to
                // catch values the OLE DB provider cannot convert. A name is added only when the
                // field exists, so the per-record read never asks the reader for a missing column.
                List<string> blankFields = new List<string>();
                // Each entry repeats the FileIntegrity test instead of wrapping the block in one
                // if, with the same outcome. When that rule is off the list stays empty, and the
                // readability pass does no work for any record.
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("id")))
                    blankFields.Add("id");
                // Every field from cs_instock onward also appears in the export list further down,
                // where it gets range checks. Being in this list as well means a value that cannot
                // be read is caught here first, and the range checks are then skipped for that
                // record.
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_instock")))
                    blankFields.Add("cs_instock");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_freest")))
                    blankFields.Add("cs_freest");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_alloc")))
                    blankFields.Add("cs_alloc");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_order")))
                    blankFields.Add("cs_order");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_saleord")))
                    blankFields.Add("cs_saleord");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_reordl")))
                    blankFields.Add("cs_reordl");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_reordq")))
                    blankFields.Add("cs_reordq");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_minst")))
                    blankFields.Add("cs_minst");
                // cs_supcos1 to cs_supcos3, and cs_supltm1 to cs_supltm3 below, are separate
                // numbered columns, each added by its own test. A further numbered column would
                // need its own entry here, in the export list and in the switch.
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_supcos1")))
                    blankFields.Add("cs_supcos1");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_supcos2")))
                    blankFields.Add("cs_supcos2");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_supcos3")))
                    blankFields.Add("cs_supcos3");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_supltm1")))
                    blankFields.Add("cs_supltm1");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_supltm2")))
                    blankFields.Add("cs_supltm2");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_supltm3")))
                    blankFields.Add("cs_supltm3");
                // cs_iss1 to cs_iss13 are thirteen separate columns, each added by its own test in
                // numeric order. The order here sets the order of any read-failure messages for a
                // record.
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss1")))
                    blankFields.Add("cs_iss1");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss2")))
                    blankFields.Add("cs_iss2");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss3")))
                    blankFields.Add("cs_iss3");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss4")))
                    blankFields.Add("cs_iss4");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss5")))
                    blankFields.Add("cs_iss5");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss6")))
                    blankFields.Add("cs_iss6");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss7")))
                    blankFields.Add("cs_iss7");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss8")))
                    blankFields.Add("cs_iss8");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss9")))
                    blankFields.Add("cs_iss9");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss10")))
                    blankFields.Add("cs_iss10");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss11")))
                    blankFields.Add("cs_iss11");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss12")))
                    blankFields.Add("cs_iss12");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_iss13")))
                    blankFields.Add("cs_iss13");
                // The fields from cs_shelf onward continue the same pattern; the list order has no
                // effect on the results beyond the order in which read failures are logged.
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_shelf")))
                    blankFields.Add("cs_shelf");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_saletim")))
                    blankFields.Add("cs_saletim");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_shldcst")))
                    blankFields.Add("cs_shldcst");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_cost")))
                    blankFields.Add("cs_cost");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_sell")))
                    blankFields.Add("cs_sell");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_lcost")))
                    blankFields.Add("cs_lcost");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_woalloc")))
                    blankFields.Add("cs_woalloc");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_workord")))
                    blankFields.Add("cs_workord");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_compwip")))
                    blankFields.Add("cs_compwip");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_matcost")))
                    blankFields.Add("cs_matcost");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_labcost")))
                    blankFields.Add("cs_labcost");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_takeqty")))
                    blankFields.Add("cs_takeqty");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_takeid")))
                    blankFields.Add("cs_takeid");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_takeadj")))
                    blankFields.Add("cs_takeadj");
                // cs_lc and cs_llc are the last two names. Together with the entries above, that
                // makes 44 names when every field exists and FileIntegrity is enabled.
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_lc")))
                    blankFields.Add("cs_lc");
                if ((DoCheckRule(HealthCheckerRuleTypes.FileIntegrity) && fieldNames.Contains("cs_llc")))
                    blankFields.Add("cs_llc");

                // Date fields to sanity-check, stored as pairs of reader ordinal and field name so
                // the per-record loop can call IsDBNull and GetDateTime by position. The ordinal
                // is the field's index in fieldNames plus one, because the scan query puts RecNo()
                // in column 0 ahead of the table's own columns. Example: if datecreated is at
                // index 3 in fieldNames, it is read from reader column 4.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Gated only by InvalidValue. If that rule is off, no field is checked for an old
                // date, although datecreated and datemodified may still be checked for emptiness
                // through the export list below.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // The cs_ date fields get only the old-date test; unlike datecreated and
                // datemodified, they are not in the export list, so an empty value in them is
                // never reported.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cs_lastiss"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lastiss") + 1, "cs_lastiss"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cs_lastrct"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lastrct") + 1, "cs_lastrct"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cs_wardate"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_wardate") + 1, "cs_wardate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cs_lupdate"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lupdate") + 1, "cs_lupdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && fieldNames.Contains("cs_takedte"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_takedte") + 1, "cs_takedte"));

                // Fields that get a per-record emptiness or range check, again as ordinal and name
                // pairs with the same plus-one offset. Unlike the two lists above, entries are
                // added whenever the field exists, with no rule test. The rule types are tested
                // later inside each switch case instead, so this list is non-empty for any cstwh
                // table that has at least one of these fields.
                List<KeyValuePair<int, string>> blankExportFields = new List<KeyValuePair<int, string>>();
                // id, datecreated, datemodified, state, cs_whar and cs_ref get emptiness checks;
                // every field after them gets minimum and maximum range checks.
                if (fieldNames.Contains("id"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is listed so it is checked for emptiness. It is also read separately by
                // name for each record to decide whether that record is archived.
                if (fieldNames.Contains("state"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                // cs_whar and cs_ref identify the record in every message of this method. Here
                // they only receive an emptiness check, not a range check.
                if (fieldNames.Contains("cs_whar"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_whar") + 1, "cs_whar"));
                if (fieldNames.Contains("cs_ref"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_ref") + 1, "cs_ref"));
                // From cs_instock onward the entries match the blankFields list name for name, and
                // the switch gives each of them a pair of range checks.
                if (fieldNames.Contains("cs_instock"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_instock") + 1, "cs_instock"));
                if (fieldNames.Contains("cs_freest"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_freest") + 1, "cs_freest"));
                if (fieldNames.Contains("cs_alloc"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_alloc") + 1, "cs_alloc"));
                if (fieldNames.Contains("cs_order"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_order") + 1, "cs_order"));
                if (fieldNames.Contains("cs_saleord"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_saleord") + 1, "cs_saleord"));
                if (fieldNames.Contains("cs_reordl"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_reordl") + 1, "cs_reordl"));
                if (fieldNames.Contains("cs_reordq"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_reordq") + 1, "cs_reordq"));
                if (fieldNames.Contains("cs_minst"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_minst") + 1, "cs_minst"));
                if (fieldNames.Contains("cs_supcos1"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supcos1") + 1, "cs_supcos1"));
                if (fieldNames.Contains("cs_supcos2"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supcos2") + 1, "cs_supcos2"));
                if (fieldNames.Contains("cs_supcos3"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supcos3") + 1, "cs_supcos3"));
                if (fieldNames.Contains("cs_supltm1"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supltm1") + 1, "cs_supltm1"));
                if (fieldNames.Contains("cs_supltm2"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supltm2") + 1, "cs_supltm2"));
                if (fieldNames.Contains("cs_supltm3"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_supltm3") + 1, "cs_supltm3"));
                if (fieldNames.Contains("cs_iss1"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss1") + 1, "cs_iss1"));
                if (fieldNames.Contains("cs_iss2"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss2") + 1, "cs_iss2"));
                if (fieldNames.Contains("cs_iss3"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss3") + 1, "cs_iss3"));
                if (fieldNames.Contains("cs_iss4"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss4") + 1, "cs_iss4"));
                if (fieldNames.Contains("cs_iss5"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss5") + 1, "cs_iss5"));
                if (fieldNames.Contains("cs_iss6"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss6") + 1, "cs_iss6"));
                if (fieldNames.Contains("cs_iss7"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss7") + 1, "cs_iss7"));
                if (fieldNames.Contains("cs_iss8"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss8") + 1, "cs_iss8"));
                if (fieldNames.Contains("cs_iss9"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss9") + 1, "cs_iss9"));
                if (fieldNames.Contains("cs_iss10"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss10") + 1, "cs_iss10"));
                if (fieldNames.Contains("cs_iss11"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss11") + 1, "cs_iss11"));
                if (fieldNames.Contains("cs_iss12"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss12") + 1, "cs_iss12"));
                if (fieldNames.Contains("cs_iss13"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_iss13") + 1, "cs_iss13"));
                if (fieldNames.Contains("cs_shelf"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_shelf") + 1, "cs_shelf"));
                if (fieldNames.Contains("cs_saletim"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_saletim") + 1, "cs_saletim"));
                if (fieldNames.Contains("cs_shldcst"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_shldcst") + 1, "cs_shldcst"));
                if (fieldNames.Contains("cs_cost"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_cost") + 1, "cs_cost"));
                if (fieldNames.Contains("cs_sell"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_sell") + 1, "cs_sell"));
                if (fieldNames.Contains("cs_lcost"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lcost") + 1, "cs_lcost"));
                if (fieldNames.Contains("cs_woalloc"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_woalloc") + 1, "cs_woalloc"));
                if (fieldNames.Contains("cs_workord"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_workord") + 1, "cs_workord"));
                if (fieldNames.Contains("cs_compwip"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_compwip") + 1, "cs_compwip"));
                if (fieldNames.Contains("cs_matcost"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_matcost") + 1, "cs_matcost"));
                if (fieldNames.Contains("cs_labcost"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_labcost") + 1, "cs_labcost"));
                if (fieldNames.Contains("cs_takeqty"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_takeqty") + 1, "cs_takeqty"));
                if (fieldNames.Contains("cs_takeid"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_takeid") + 1, "cs_takeid"));
                if (fieldNames.Contains("cs_takeadj"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_takeadj") + 1, "cs_takeadj"));
                // cs_lc and cs_llc are the only range-checked fields whose out-of-range values
                // produce warnings instead of errors.
                if (fieldNames.Contains("cs_lc"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_lc") + 1, "cs_lc"));
                if (fieldNames.Contains("cs_llc"))
                    blankExportFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cs_llc") + 1, "cs_llc"));

                // The record scan, including its timing entry, is skipped when all three lists are
                // empty. Because the export list is filled without rule tests, that happens only
                // when the table has none of the listed fields.
                if (blankFields.Count > 0 || dateFields.Count > 0 || blankExportFields.Count > 0)
                {
                    // Phase message and start time for the invalid-values stage. The matching
                    // LogEndTime call after the reader block uses the same key string, so the two
                    // must be changed together.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,Summary,Invalid values");

                    // Reads every column of every record, with RecNo() prepended as column recno.
                    // That leading column is why every ordinal stored above is index plus one.
                    // Removing it from the query would shift each IsDBNull, GetDateTime and typed
                    // getter call onto the neighbouring field.
                    OleDbDataReader records = Database.GetDataReader("SELECT RecNo() as recno, * FROM cstwh", "cstwh", string.Empty);
                    // A null reader means the query produced no data reader. The scan is then
                    // skipped, but the end time below is still logged.
                    if (records != null)
                    {
                        // Counts field reads in the readability loop, not records. It is reset to
                        // 0 each time it reaches 100000.
                        int recordCounter = 0;
                        // Shared across the whole scan. It starts true and is set to false after
                        // the first finding logged with it, so only the first finding that passes
                        // this flag receives true as its last argument. The date checks pass a
                        // literal true instead.
                        bool firstError = true;
                        // Number of progress messages written so far. It is pre-incremented, so
                        // the first message reads batch 1.
                        int batchNumber = 0;
                        // Receives the text of each value read in the readability loop. Making the
                        // read is what matters, since a value the provider cannot convert throws
                        // at that point.
                        string sAPIValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan between records rather than partway through one. The reader is
                        // still closed after the loop exits in either case.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && records.Read())
                        {
                            // Names of this record's fields whose read failed with an
                            // InvalidOperationException. The list is recreated for each record, so
                            // a failure on one record does not suppress checks on the next.
                            List<string> checkedFields = new List<string>();

                            // Readability pass. Each listed field is fetched by name and turned
                            // into a string, and an exception is logged against the record instead
                            // of ending the scan.
                            foreach (string fieldName in blankFields)
                            {
                                try
                                {
                                    // Indexing by name and calling ToString forces the provider to
                                    // convert the stored value. A value it cannot convert surfaces
                                    // here as an exception, caught below.
                                    sAPIValue = records[fieldName].ToString();
                                }
                                catch (InvalidOperationException err)
                                {
                                    // Provider messages are told apart by their opening text. One
                                    // that begins with 'The provider could not determine the
                                    // Decimal value' gets an explanation that the value is
                                    // probably too large for the field. Every other
                                    // InvalidOperationException has its own message appended as
                                    // the reason.
                                    if (err.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cstwh", records, "Cannot read value from 'cstwh." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("cstwh", records, "Cannot read value from 'cstwh." + fieldName + "'. Reason: " + err.Message + ".", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                    // Marking the field makes the switch below skip it for this
                                    // record, so the emptiness and range checks do not try to read
                                    // the same unreadable value again.
                                    checkedFields.Add(fieldName);
                                    // Cleared after the finding so that later findings in this
                                    // stage pass false.
                                    firstError = false;
                                }
                                catch (Exception err)
                                {
                                    // Any other exception is logged with its own message. The
                                    // field is not added to checkedFields here, so the export
                                    // checks below still run against it for this record.
                                    HealthCheckerFeedback.LogTableError("cstwh", records, "Cannot read value from 'cstwh." + fieldName + "'. Reason: " + err.Message + ".", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                    firstError = false;
                                }

                                // Progress reporting. The counter advances once per field read, so
                                // the number of records between messages depends on how many
                                // fields are listed. With all 44 present, a message appears about
                                // every 2,273 records (100000 / 44). With FileIntegrity off the
                                // list is empty and no batch message is written.
                                if (++recordCounter == 100000)
                                {
                                    // Pre-increment makes the messages read batch 1, batch 2 and
                                    // so on; the counter is then reset to start the next block.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batchNumber));
                                    recordCounter = 0;
                                }
                            }

                            // Date sanity pass over the fields gathered in dateFields, each read
                            // by its stored ordinal.
                            foreach (KeyValuePair<int, string> item in dateFields)
                            {
                                // Null dates are skipped. Only years below 1899 are of interest,
                                // and any date from 1899 onward passes without comment.
                                if (!records.IsDBNull(item.Key) && records.GetDateTime(item.Key).Year < 1899)
                                {
                                    // The value is read again after the test above. Both reads
                                    // take the same column of the current record.
                                    DateTime dtValue = records.GetDateTime(item.Key);
                                    // Two tiers. A year before 1753 is an error, and a year from
                                    // 1753 to 1898 is only a warning. Example: 15/06/1700 logs an
                                    // error, 15/06/1850 logs a suspect-date warning, and
                                    // 15/06/1899 logs nothing.
                                    if (dtValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("cstwh", records, "Invalid date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, "Suspect date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A record counts as archived when the state field exists and its text
                            // is exactly 2. A null state becomes an empty string through
                            // DBNull.ToString, so it counts as not archived. Being archived
                            // downgrades the emptiness findings below from errors to warnings;
                            // range findings are unaffected.
                            bool isRecordArchived = fieldNames.Contains("state") && records["state"].ToString() == "2";

                            // Per-field checks chosen by field name. A name with no matching case
                            // passes through the switch with no effect.
                            foreach (KeyValuePair<int, string> field in blankExportFields)
                            {
                                // Skips fields whose read already failed with an
                                // InvalidOperationException on this record.
                                if (!checkedFields.Contains(field.Value))
                                {
                                    // Each case uses its own typed getter and test: emptiness
                                    // checks for the key and audit fields, and paired minimum and
                                    // maximum checks for the numeric fields.
                                    switch (field.Value)
                                    {
                                        // id is read as a decimal, so any nonzero number counts as
                                        // a value.
                                        case "id":
                                            #region id
                                            // A null id always counts as empty. Because && binds
                                            // tighter than ||, a zero id counts as empty only when
                                            // this is not a pre-migration health check. During a
                                            // pre-migration check only a null id is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldBeNotEmpty))
                                                if (records.IsDBNull(field.Key) || records.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Archived records get a warning and all others an
                                                    // error, with identical wording. The same choice is
                                                    // made for every emptiness check in this switch.
                                                    if (isRecordArchived)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, "Field 'cstwh.id' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, "Field 'cstwh.id' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    // The flag is cleared whichever severity was logged.
                                                    firstError = false;
                                                }
                                            #endregion
                                            break;
                                        // datecreated counts as empty when it is null or equal to
                                        // VariantBlankDate, compared as a DateTime value.
                                        case "datecreated":
                                            #region datecreated
                                            // Gated by FieldShouldBeNotEmpty alone; the old-date
                                            // test on the same field depends on InvalidValue, so
                                            // either check can run without the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldBeNotEmpty))
                                                if (records.IsDBNull(field.Key) || records.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isRecordArchived)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, "Field 'cstwh.datecreated' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, "Field 'cstwh.datecreated' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            #endregion
                                            break;
                                        // datemodified uses the same test and the same
                                        // archive-dependent severity as datecreated.
                                        case "datemodified":
                                            #region datemodified
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldBeNotEmpty))
                                                if (records.IsDBNull(field.Key) || records.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isRecordArchived)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, "Field 'cstwh.datemodified' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, "Field 'cstwh.datemodified' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            #endregion
                                            break;
                                        // state is read as a 16-bit integer, and a value of 0 or
                                        // null counts as empty.
                                        case "state":
                                            #region state
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldBeNotEmpty))
                                                if (records.IsDBNull(field.Key) || records.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isRecordArchived)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, "Field 'cstwh.state' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, "Field 'cstwh.state' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            #endregion
                                            break;
                                        // cs_whar counts as empty when it is null or when
                                        // GetStringSafe returns an empty string.
                                        case "cs_whar":
                                            #region cs_whar
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldBeNotEmpty))
                                                if (records.IsDBNull(field.Key) || records.GetStringSafe(field.Key) == string.Empty)
                                                {
                                                    if (isRecordArchived)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, "Field 'cstwh.cs_whar' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, "Field 'cstwh.cs_whar' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            #endregion
                                            break;
                                        // cs_ref uses the same emptiness test as cs_whar.
                                        case "cs_ref":
                                            #region cs_ref
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldBeNotEmpty))
                                                if (records.IsDBNull(field.Key) || records.GetStringSafe(field.Key) == string.Empty)
                                                {
                                                    if (isRecordArchived)
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, "Field 'cstwh.cs_ref' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, "Field 'cstwh.cs_ref' value is empty but should have a value", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                    firstError = false;
                                                }
                                            #endregion
                                            break;
                                        // cs_instock is checked against -99999999 to 999999999,
                                        // each bound under its own rule type. A zero value is
                                        // never range-checked. The comparison itself is made by
                                        // FieldValueIsLess or FieldValueIsGreater on the column;
                                        // value is used only for the zero test and the message
                                        // text.
                                        case "cs_instock":
                                            #region cs_instock
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // The int literal converts implicitly to decimal. In
                                                    // every range case the minimum has one digit fewer
                                                    // than the maximum, and both limits are repeated in
                                                    // the message text, so a change to a bound must be
                                                    // made in both places.
                                                    decimal minimumValue = -99999999;
                                                    // Example: a stored -100000000 lies below -99999999
                                                    // and is reported as an error showing that value. A
                                                    // stored 0 is skipped before the comparison is made.
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_instock' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            // The maximum check reads the value again and is gated
                                            // separately, so either bound can be enabled without
                                            // the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    // Example: 1000000000 exceeds 999999999 and is
                                                    // reported as an error with the value in the
                                                    // message.
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_instock' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_freest has the widest range in the table,
                                        // -99999999999 to 999999999999.
                                        case "cs_freest":
                                            #region cs_freest
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // The bound is outside the Int32 range, so it is
                                                    // written as a long literal; the conversion from
                                                    // long to decimal is exact.
                                                    decimal minimumValue = -99999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_freest' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Example: 1000000000000 exceeds 999999999999 and is
                                                    // reported; 999999999999 itself lies within the
                                                    // range.
                                                    decimal maximumValue = 999999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_freest' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_alloc uses the same range as cs_instock, -99999999 to
                                        // 999999999, with errors for out-of-range values and zero
                                        // skipped.
                                        case "cs_alloc":
                                            #region cs_alloc
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_alloc' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_alloc' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_order uses the same -99999999 to 999999999 range and
                                        // the same error handling as cs_instock.
                                        case "cs_order":
                                            #region cs_order
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_order' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_order' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_saleord uses the same -99999999 to 999999999 range,
                                        // with zero skipped and each bound under its own rule.
                                        case "cs_saleord":
                                            #region cs_saleord
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_saleord' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_saleord' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_reordl has a narrower range, -9999999 to 99999999.
                                        case "cs_reordl":
                                            #region cs_reordl
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Example: -10000000 lies below -9999999 and is
                                                    // reported; the same value in cs_instock would pass,
                                                    // since that field allows down to -99999999.
                                                    decimal minimumValue = -9999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_reordl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Example: 100000000 exceeds 99999999 and is
                                                    // reported as an error.
                                                    decimal maximumValue = 99999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_reordl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_reordq uses the same -9999999 to 99999999 range as
                                        // cs_reordl.
                                        case "cs_reordq":
                                            #region cs_reordq
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_reordq' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_reordq' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_minst uses the same -9999999 to 99999999 range as
                                        // cs_reordl and cs_reordq.
                                        case "cs_minst":
                                            #region cs_minst
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_minst' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_minst' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_supcos1 uses the -99999999 to 999999999 range, as do
                                        // cs_supcos2 and cs_supcos3 below.
                                        case "cs_supcos1":
                                            #region cs_supcos1
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supcos1' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supcos1' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_supcos2 shares the cs_supcos1 range and handling.
                                        case "cs_supcos2":
                                            #region cs_supcos2
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supcos2' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supcos2' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_supcos3 shares the cs_supcos1 range and handling.
                                        case "cs_supcos3":
                                            #region cs_supcos3
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supcos3' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supcos3' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_supltm1 has the narrowest range in the table, -99 to
                                        // 999, shared with cs_supltm2, cs_supltm3, cs_shelf and
                                        // cs_saletim.
                                        case "cs_supltm1":
                                            #region cs_supltm1
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Example: -100 lies below -99 and is reported,
                                                    // while -99 lies within the range.
                                                    decimal minimumValue = -99;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supltm1' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Example: 1000 exceeds 999 and is reported; 999 is
                                                    // accepted, and 0 is skipped before any comparison.
                                                    decimal maximumValue = 999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supltm1' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_supltm2 shares the -99 to 999 range.
                                        case "cs_supltm2":
                                            #region cs_supltm2
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supltm2' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supltm2' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_supltm3 shares the -99 to 999 range.
                                        case "cs_supltm3":
                                            #region cs_supltm3
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supltm3' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_supltm3' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss1 is checked against -9999999999 to 99999999999;
                                        // cs_iss2 to cs_iss13 and cs_takeqty use the same bounds.
                                        case "cs_iss1":
                                            #region cs_iss1
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Outside the Int32 range, so written as a long
                                                    // literal and converted to decimal.
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss1' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Example: 100000000000 exceeds 99999999999 and is
                                                    // reported as an error.
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss1' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss2 shares the cs_iss1 range and handling.
                                        case "cs_iss2":
                                            #region cs_iss2
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss2' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss2' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss3 shares the cs_iss1 range and handling.
                                        case "cs_iss3":
                                            #region cs_iss3
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss3' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss3' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss4 shares the cs_iss1 range and handling.
                                        case "cs_iss4":
                                            #region cs_iss4
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss4' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss4' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss5 shares the cs_iss1 range and handling.
                                        case "cs_iss5":
                                            #region cs_iss5
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss5' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss5' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss6 shares the cs_iss1 range and handling.
                                        case "cs_iss6":
                                            #region cs_iss6
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss6' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss6' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss7 shares the cs_iss1 range and handling.
                                        case "cs_iss7":
                                            #region cs_iss7
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss7' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss7' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss8 shares the cs_iss1 range and handling.
                                        case "cs_iss8":
                                            #region cs_iss8
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss8' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss8' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss9 shares the cs_iss1 range and handling.
                                        case "cs_iss9":
                                            #region cs_iss9
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss9' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss9' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss10 shares the cs_iss1 range and handling.
                                        case "cs_iss10":
                                            #region cs_iss10
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss10' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss10' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss11 shares the cs_iss1 range and handling.
                                        case "cs_iss11":
                                            #region cs_iss11
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss11' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss11' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss12 shares the cs_iss1 range and handling.
                                        case "cs_iss12":
                                            #region cs_iss12
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss12' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss12' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_iss13 is the last of the thirteen, with the same
                                        // -9999999999 to 99999999999 range.
                                        case "cs_iss13":
                                            #region cs_iss13
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss13' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_iss13' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_shelf uses the -99 to 999 range of the cs_supltm
                                        // fields.
                                        case "cs_shelf":
                                            #region cs_shelf
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_shelf' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_shelf' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_saletim uses the -99 to 999 range as well. Example:
                                        // 1500 is reported as greater than 999.
                                        case "cs_saletim":
                                            #region cs_saletim
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_saletim' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_saletim' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_shldcst returns to the -99999999 to 999999999 range.
                                        case "cs_shldcst":
                                            #region cs_shldcst
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_shldcst' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_shldcst' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_cost uses -99999999 to 999999999. Example: 1234567890
                                        // exceeds the maximum and is reported as an error.
                                        case "cs_cost":
                                            #region cs_cost
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_cost' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_cost' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_sell uses the same -99999999 to 999999999 range as
                                        // cs_cost.
                                        case "cs_sell":
                                            #region cs_sell
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_sell' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_sell' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_lcost uses the same range as cs_cost and cs_sell.
                                        case "cs_lcost":
                                            #region cs_lcost
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_lcost' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_lcost' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_woalloc uses the -99999999 to 999999999 range.
                                        case "cs_woalloc":
                                            #region cs_woalloc
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_woalloc' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_woalloc' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_workord uses the -99999999 to 999999999 range.
                                        case "cs_workord":
                                            #region cs_workord
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_workord' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_workord' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_compwip uses the -99999999 to 999999999 range.
                                        case "cs_compwip":
                                            #region cs_compwip
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_compwip' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_compwip' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_matcost uses the -99999999 to 999999999 range.
                                        case "cs_matcost":
                                            #region cs_matcost
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_matcost' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_matcost' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_labcost uses the -99999999 to 999999999 range.
                                        case "cs_labcost":
                                            #region cs_labcost
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_labcost' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_labcost' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_takeqty uses the wider cs_iss range, -9999999999 to
                                        // 99999999999, unlike cs_takeadj below.
                                        case "cs_takeqty":
                                            #region cs_takeqty
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999999999L;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_takeqty' value '{0}' is less than the allowed minimum value '-9999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_takeqty' value '{0}' is greater than the allowed maximum value '99999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_takeid is checked against -99999 to 999999.
                                        case "cs_takeid":
                                            #region cs_takeid
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Example: -100000 lies below -99999 and is
                                                    // reported.
                                                    decimal minimumValue = -99999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_takeid' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Example: 1000000 exceeds 999999 and is reported;
                                                    // 999999 is accepted.
                                                    decimal maximumValue = 999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_takeid' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_takeadj uses the -99999999 to 999999999 range.
                                        case "cs_takeadj":
                                            #region cs_takeadj
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -99999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_takeadj' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 999999999;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cstwh", records, string.Format("Field 'cstwh.cs_takeadj' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_lc is checked against -999999999 to 9999999999.
                                        // Unlike every other range check, it logs a warning that
                                        // speaks of an expected limit rather than an allowed one.
                                        case "cs_lc":
                                            #region cs_lc
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -999999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        // A warning, not an error, and the first-finding
                                                        // flag is still cleared after it.
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, string.Format("Field 'cstwh.cs_lc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    // Outside the Int32 range, so written as a long
                                                    // literal.
                                                    decimal maximumValue = 9999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, string.Format("Field 'cstwh.cs_lc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                        // cs_llc is checked against -999999999 to 9999999999 and
                                        // also logs warnings rather than errors.
                                        case "cs_llc":
                                            #region cs_llc
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMinimum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -999999999;
                                                    if (value != 0 && records.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, string.Format("Field 'cstwh.cs_llc' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMustBeMaximum))
                                                if (!records.IsDBNull(field.Key))
                                                {
                                                    decimal value = records.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 9999999999L;
                                                    if (value != 0 && records.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cstwh", records, string.Format("Field 'cstwh.cs_llc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "cs_ref|cs_whar", "Stock Reference|Warehouse Code", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            #endregion
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, including after cancellation,
                        // before the duplicate and orphan stages open their own readers.
                        records.Close();
                        records = null;
                    }
                    // Ends the timing entry opened before the query, with the same key. This runs
                    // even when the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,Summary,Invalid values");
                }

                // Duplicate detection is done in SQL rather than during the record scan. It runs
                // only under the Duplicates rule and does not depend on whether the invalid-values
                // stage ran.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // One start time covers both duplicate queries; the end time at the close of
                    // this block spans them together.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,Summary,Duplicates");

                    // The composite-key check needs both cs_ref and cs_whar. If either is missing,
                    // it is skipped without a message.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_ref") && fieldNames.Contains("cs_whar"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Groups by the composite key and returns one row, with its count, for
                        // each key pair shared by more than one record. Example: three records
                        // with the same cs_ref and cs_whar give one row and one error, not three.
                        OleDbDataReader duplicates = Database.GetDataReader("SELECT cs_ref, cs_whar, count(*) FROM cstwh GROUP BY cs_ref, cs_whar HAVING count(*) > 1", "cstwh", string.Empty);
                        if (duplicates != null)
                        {
                            // index sets the last LogTableError argument. It is true for the first
                            // duplicate group and again whenever the counter wraps back to 0 after
                            // 100000 groups.
                            int index = 0;
                            while (duplicates.Read())
                            {
                                // This reader has no recno column; each row carries only the
                                // grouped key values and the count. The message text takes those
                                // values through GetExpression with the same pipe-separated field
                                // list.
                                HealthCheckerFeedback.LogTableError("cstwh", duplicates, "Duplicate values '" + duplicates.GetExpression("cs_ref|cs_whar") + "' found in 'cs_ref|cs_whar'. This should be unique.", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", index == 0);
                                // Wrapping at 100000 raises the first-of-batch flag again for each
                                // further block of 100000 rows.
                                if (++index == 100000) index = 0;
                            }
                            // Closed before the id query opens its own reader.
                            duplicates.Close();
                            duplicates = null;
                        }
                    }

                    // The id uniqueness check is skipped during a pre-migration health check, just
                    // as a zero id is not reported as empty in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // One row for each id value found in more than one record. Several records
                        // with id 0 fall into a single group and are reported here once.
                        OleDbDataReader duplicates = Database.GetDataReader("SELECT id, count(*) FROM cstwh GROUP BY id HAVING count(*) > 1", "cstwh", string.Empty);
                        if (duplicates != null)
                        {
                            int index = 0;
                            while (duplicates.Read())
                            {
                                // Uses id and Id as the key field and label, unlike the
                                // composite-key messages.
                                HealthCheckerFeedback.LogTableError("cstwh", duplicates, "Duplicate values '" + duplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", index == 0);
                                if (++index == 100000) index = 0;
                            }
                            duplicates.Close();
                            duplicates = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,Summary,Duplicates");
                }

                // Orphan checks. Each child column is tested against one parent table with a LEFT
                // OUTER JOIN, and each relation has its own start and end time keyed by the parent
                // table name.
                if (DoCheckRule(HealthCheckerRuleTypes.RelationalIntegrity))
                {
                    // Runs only when the child column exists in cstwh. Whether the parent table
                    // has its key column is checked separately below.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Field names of the parent table cname, used only to confirm the join
                        // column exists.
                        string[] fieldNamesForeign = Database.GetAllFieldNames("cname", "cstwh");
                        // If the parent lacks the key column the query is skipped, but the start
                        // and end times around it are still logged.
                        if (fieldNamesForeign.Contains("cn_ref"))
                        {
                            // Keeps child rows whose join found no parent, so that parent.cn_ref
                            // is null after the outer join. Rows with an empty cs_ref are
                            // excluded, so a blank key is not reported as an orphan. RecNo() is
                            // selected first, as in the main scan.
                            OleDbDataReader orphaned = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cstwh child LEFT OUTER JOIN cname parent on child.cs_ref == parent.cn_ref where IsNull(parent.cn_ref) and (child.cs_ref != \"\") ", "cstwh", string.Empty);
                            if (orphaned != null)
                            {
                                int index = 0;
                                while (orphaned.Read())
                                {
                                    // ToKeyDisplayText formats the unmatched foreign key for the
                                    // message. The record itself is still identified by cs_ref and
                                    // cs_whar.
                                    HealthCheckerFeedback.LogTableError("cstwh", orphaned, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + orphaned["cs_ref"].ToKeyDisplayText() + "'", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", index == 0);
                                    // The same wrap at 100000 as the duplicate checks, raising the
                                    // first-of-batch flag again for each further block.
                                    if (++index == 100000) index = 0;
                                }
                                orphaned.Close();
                                orphaned = null;
                            }
                        }
                        // Closes the timing entry for this relation, whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,cname,Orphans");
                    }

                    // cs_supp1 is in none of the value-check lists above; it is only checked here
                    // for a matching pname row.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_supp1"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] fieldNamesForeign = Database.GetAllFieldNames("pname", "cstwh");
                        if (fieldNamesForeign.Contains("pn_account"))
                        {
                            // Same pattern: records whose cs_supp1 is non-empty and matches no
                            // pn_account are reported.
                            OleDbDataReader orphaned = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cstwh child LEFT OUTER JOIN pname parent on child.cs_supp1 == parent.pn_account where IsNull(parent.pn_account) and (child.cs_supp1 != \"\") ", "cstwh", string.Empty);
                            if (orphaned != null)
                            {
                                int index = 0;
                                while (orphaned.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cstwh", orphaned, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + orphaned["cs_supp1"].ToKeyDisplayText() + "'", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", index == 0);
                                    if (++index == 100000) index = 0;
                                }
                                orphaned.Close();
                                orphaned = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,pname,Orphans");
                    }

                    // cs_takepr against ctakepr.ctk_code. Like cs_supp1, it gets no value check in
                    // the record scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_takepr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,ctakepr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] fieldNamesForeign = Database.GetAllFieldNames("ctakepr", "cstwh");
                        if (fieldNamesForeign.Contains("ctk_code"))
                        {
                            // Empty cs_takepr values are excluded, so only non-empty codes without
                            // a parent row are reported.
                            OleDbDataReader orphaned = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cstwh child LEFT OUTER JOIN ctakepr parent on child.cs_takepr == parent.ctk_code where IsNull(parent.ctk_code) and (child.cs_takepr != \"\") ", "cstwh", string.Empty);
                            if (orphaned != null)
                            {
                                int index = 0;
                                while (orphaned.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cstwh", orphaned, "Referential integrity issue. No matching record can be found in 'ctakepr' for foreign key '" + orphaned["cs_takepr"].ToKeyDisplayText() + "'", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", index == 0);
                                    if (++index == 100000) index = 0;
                                }
                                orphaned.Close();
                                orphaned = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,ctakepr,Orphans");
                    }

                    // cs_whar against cware.cw_code. cs_whar also takes part in the emptiness
                    // check and the duplicate check, so one faulty record can be reported in
                    // several stages.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cs_whar"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cstwh,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] fieldNamesForeign = Database.GetAllFieldNames("cware", "cstwh");
                        if (fieldNamesForeign.Contains("cw_code"))
                        {
                            // Same pattern with cware. An empty cs_whar is left to the emptiness
                            // check and is not reported here.
                            OleDbDataReader orphaned = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cstwh child LEFT OUTER JOIN cware parent on child.cs_whar == parent.cw_code where IsNull(parent.cw_code) and (child.cs_whar != \"\") ", "cstwh", string.Empty);
                            if (orphaned != null)
                            {
                                int index = 0;
                                while (orphaned.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cstwh", orphaned, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + orphaned["cs_whar"].ToKeyDisplayText() + "'", "cs_ref|cs_whar", "Stock Reference|Warehouse Code", index == 0);
                                    if (++index == 100000) index = 0;
                                }
                                orphaned.Close();
                                orphaned = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,cware,Orphans");
                    }

                    // Logs an end time under a summary Orphans key. Each of the four relations
                    // above logs its own start and end times.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cstwh,Orphans");
                }
            }
            // Closes the phase opened at the top. It is reached whether or not the table was
            // found.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
