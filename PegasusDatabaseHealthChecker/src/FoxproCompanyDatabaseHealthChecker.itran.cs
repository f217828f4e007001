/*
 * Checks the FoxPro itran table of an Opera3 company database and reports what it finds through
 * HealthCheckerFeedback, as errors or warnings tied to the current reader row. ValidateTable_itran
 * first reads the table's field names and builds three work lists: numeric fields to test for
 * readability, date fields to test for very old years, and fields that carry required-value, range
 * or code rules. It then streams the rows through one OLE DB reader and applies all three lists to
 * each row. After that scan it runs a GROUP BY query for repeated ids, followed by a series of
 * LEFT OUTER JOIN queries that find foreign keys with no parent row. Each stage is switched on or
 * off by DoCheckRule, starts no new work once Result.ProcessCancelled is set, and is bracketed by
 * matching LogStartTime and LogEndTime codes, while LogPhaseStart and LogPhaseEnd frame the whole
 * run.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region Using Directives
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data.OleDb;
    using System.Linq;
    #endregion

    /// <summary>
    /// Database health checker class for FoxPro company database tables in Opera3
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Full company table tests

        #region itran

        /// <summary>
        /// Runs the itran checks in a fixed order: the row-by-row value scan, then duplicate ids,
        /// then the orphan lookups. When DoesTableExist reports no itran table, all of that is
        /// skipped and only the phase start and end are logged. Nothing is returned, because every
        /// finding leaves through HealthCheckerFeedback. The firstTime flag and the counters are
        /// locals, so each call begins its reporting with fresh state.
        /// </summary>
        private void ValidateTable_itran()
        {
            // Initialise feedback
            HealthCheckerFeedback.LogPhaseStart("Table itran", "itran", "Transactions");

            // Get all fields in table itran, if table exists
            if (Database.DoesTableExist("itran"))
            {
                // Could use itran.DBF to read meta data here, but OLE DB is easier.
                string[] allFields = Database.GetAllFieldNames("itran", "");

                // Integer type fields
                List<string> fieldsToCheckAsInteger = new List<string>();
                // Each numeric field joins this list only when the CheckInvalidValues rule is on
                // and the name is found in allFields, so a missing column is passed over instead
                // of failing the read. The lookup is LINQ Contains on a string array, which
                // compares exactly, so names must match the case that GetAllFieldNames returns.
                // Listed fields are later read once per row only to see whether the provider can
                // convert the stored value.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("id")) fieldsToCheckAsInteger.Add("id");
                // it_quan is also in the range list below. If reading it here throws an
                // InvalidOperationException, the field lands in badFields and is not range-tested
                // again on that row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_quan")) fieldsToCheckAsInteger.Add("it_quan");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_price")) fieldsToCheckAsInteger.Add("it_price");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_disc")) fieldsToCheckAsInteger.Add("it_disc");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_lineval")) fieldsToCheckAsInteger.Add("it_lineval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_recno")) fieldsToCheckAsInteger.Add("it_recno");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_exvat")) fieldsToCheckAsInteger.Add("it_exvat");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_discval")) fieldsToCheckAsInteger.Add("it_discval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_sett1")) fieldsToCheckAsInteger.Add("it_sett1");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_sett2")) fieldsToCheckAsInteger.Add("it_sett2");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_overall")) fieldsToCheckAsInteger.Add("it_overall");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_vatval")) fieldsToCheckAsInteger.Add("it_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_vatpct")) fieldsToCheckAsInteger.Add("it_vatpct");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_cost")) fieldsToCheckAsInteger.Add("it_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_priorty")) fieldsToCheckAsInteger.Add("it_priorty");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_qtyallc")) fieldsToCheckAsInteger.Add("it_qtyallc");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_qtypick")) fieldsToCheckAsInteger.Add("it_qtypick");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_qtydelv")) fieldsToCheckAsInteger.Add("it_qtydelv");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_qtyinv")) fieldsToCheckAsInteger.Add("it_qtyinv");
                // it_fcrate has a readability test here and a warning-level range rule further
                // down. If the read fails here with an InvalidOperationException, the range rule
                // is skipped for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_fcrate")) fieldsToCheckAsInteger.Add("it_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_fcdec")) fieldsToCheckAsInteger.Add("it_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_supunit")) fieldsToCheckAsInteger.Add("it_supunit");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_ntmass")) fieldsToCheckAsInteger.Add("it_ntmass");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_qtyover")) fieldsToCheckAsInteger.Add("it_qtyover");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_qtyorig")) fieldsToCheckAsInteger.Add("it_qtyorig");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_bscost")) fieldsToCheckAsInteger.Add("it_bscost");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_poline")) fieldsToCheckAsInteger.Add("it_poline");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_uline")) fieldsToCheckAsInteger.Add("it_uline");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_pprice")) fieldsToCheckAsInteger.Add("it_pprice");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_pfcrate")) fieldsToCheckAsInteger.Add("it_pfcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_pdisc")) fieldsToCheckAsInteger.Add("it_pdisc");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_pqty")) fieldsToCheckAsInteger.Add("it_pqty");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_lineno")) fieldsToCheckAsInteger.Add("it_lineno");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_fundec")) fieldsToCheckAsInteger.Add("it_fundec");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_pfundec")) fieldsToCheckAsInteger.Add("it_pfundec");
                // it_jlineid, it_plineid and it_jwiprid get only this readability test in the
                // scan. Their other check is the orphan lookup against jcline or jwipr further
                // down, which runs only under CheckMissingForeignKeys.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_jlineid")) fieldsToCheckAsInteger.Add("it_jlineid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_plineid")) fieldsToCheckAsInteger.Add("it_plineid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_jwiprid")) fieldsToCheckAsInteger.Add("it_jwiprid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_rcvat")) fieldsToCheckAsInteger.Add("it_rcvat");
                // it_activid has no range rule and no foreign-key query in this method, so this
                // readability test is the only check applied to it.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_activid")) fieldsToCheckAsInteger.Add("it_activid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_lc")) fieldsToCheckAsInteger.Add("it_lc");
                // it_servitm and it_servper, like it_activid, are only tested for whether the
                // provider can read their values. No case in the switch below handles them.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_servitm")) fieldsToCheckAsInteger.Add("it_servitm");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues))
                    if (allFields.Contains("it_servper")) fieldsToCheckAsInteger.Add("it_servper");

                // Date type fields
                List<KeyValuePair<int, string>> fieldsToCheckAsDate = new List<KeyValuePair<int, string>>();
                // Date fields are stored with their reader ordinal as well as their name. The
                // added one skips the recno column that the scan's SELECT puts before the table's
                // own columns. For example, a field at index 4 of allFields is read at ordinal 5.
                // The two line up as long as GetAllFieldNames lists the names in the table's
                // column order.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("datecreated")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("datemodified")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // it_date and the other plain date fields are only tested for very old years. A
                // null in them is not reported, and unlike datecreated and datemodified they have
                // no required-value rule.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("it_date")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_date") + 1, "it_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("it_due")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_due") + 1, "it_due"));
                // it_dteallc and the neighbouring pick, delivery and invoice dates follow the same
                // pattern: added only under CheckInvalidDates, with the ordinal shifted by one for
                // the recno column.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("it_dteallc")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_dteallc") + 1, "it_dteallc"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("it_dtepick")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_dtepick") + 1, "it_dtepick"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("it_dtedelv")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_dtedelv") + 1, "it_dtedelv"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("it_dteinv")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_dteinv") + 1, "it_dteinv"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("it_exdate")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_exdate") + 1, "it_exdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("sq_amdate")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                // it_taxpoin is the last date field. Together these give at most eleven entries in
                // fieldsToCheckAsDate, and each entry is tested on every row of the scan.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates))
                    if (allFields.Contains("it_taxpoin")) fieldsToCheckAsDate.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_taxpoin") + 1, "it_taxpoin"));

                // Fields to check for empty
                List<KeyValuePair<int, string>> fieldsToCheckForEmpty = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, entries here are added without a DoCheckRule test.
                // Each switch case below checks its own rule, so whether a field is actually
                // tested is decided per row inside the scan. The same plus-one ordinal shift
                // applies, because these ordinals are also read from the recno-prefixed reader.
                if (allFields.Contains("id"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
                // datecreated and datemodified appear in both the date list and this list. A row
                // can therefore get a very-old-date report and, separately, a missing-value report
                // when the value is null or VariantBlankDate.
                if (allFields.Contains("datecreated"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFields.Contains("datemodified"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state has two roles. It is a required field here, and the scan also reads it by
                // name to decide whether a row counts as an empty record, which turns
                // required-field errors into warnings.
                if (allFields.Contains("state"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
                // it_doc is required here and is also the child key of the ihead orphan lookup.
                // That lookup's query leaves out blank keys, so a blank it_doc is reported only by
                // this required-field rule.
                if (allFields.Contains("it_doc"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_doc") + 1, "it_doc"));
                if (allFields.Contains("it_quan"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_quan") + 1, "it_quan"));
                if (allFields.Contains("it_price"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_price") + 1, "it_price"));
                if (allFields.Contains("it_disc"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_disc") + 1, "it_disc"));
                if (allFields.Contains("it_lineval"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_lineval") + 1, "it_lineval"));
                // it_status is checked against a fixed set of codes rather than a numeric range,
                // and only when CheckInvalidCodes is on.
                if (allFields.Contains("it_status"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_status") + 1, "it_status"));
                if (allFields.Contains("it_recno"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_recno") + 1, "it_recno"));
                if (allFields.Contains("it_exvat"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_exvat") + 1, "it_exvat"));
                if (allFields.Contains("it_discval"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_discval") + 1, "it_discval"));
                if (allFields.Contains("it_sett1"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_sett1") + 1, "it_sett1"));
                if (allFields.Contains("it_sett2"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_sett2") + 1, "it_sett2"));
                if (allFields.Contains("it_overall"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_overall") + 1, "it_overall"));
                if (allFields.Contains("it_vatval"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_vatval") + 1, "it_vatval"));
                if (allFields.Contains("it_vatpct"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_vatpct") + 1, "it_vatpct"));
                if (allFields.Contains("it_cost"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_cost") + 1, "it_cost"));
                if (allFields.Contains("it_priorty"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_priorty") + 1, "it_priorty"));
                if (allFields.Contains("it_qtyallc"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_qtyallc") + 1, "it_qtyallc"));
                if (allFields.Contains("it_qtypick"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_qtypick") + 1, "it_qtypick"));
                if (allFields.Contains("it_qtydelv"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_qtydelv") + 1, "it_qtydelv"));
                if (allFields.Contains("it_qtyinv"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_qtyinv") + 1, "it_qtyinv"));
                if (allFields.Contains("it_fcrate"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_fcrate") + 1, "it_fcrate"));
                // it_fcdec, it_fundec and it_pfundec share the narrowest numeric range in this
                // list, 0 to 9, enforced in their switch cases.
                if (allFields.Contains("it_fcdec"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_fcdec") + 1, "it_fcdec"));
                if (allFields.Contains("it_supunit"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_supunit") + 1, "it_supunit"));
                if (allFields.Contains("it_ntmass"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_ntmass") + 1, "it_ntmass"));
                if (allFields.Contains("it_qtyover"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_qtyover") + 1, "it_qtyover"));
                if (allFields.Contains("it_qtyorig"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_qtyorig") + 1, "it_qtyorig"));
                if (allFields.Contains("it_bscost"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_bscost") + 1, "it_bscost"));
                if (allFields.Contains("it_poline"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_poline") + 1, "it_poline"));
                if (allFields.Contains("it_uline"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_uline") + 1, "it_uline"));
                if (allFields.Contains("it_pprice"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_pprice") + 1, "it_pprice"));
                if (allFields.Contains("it_pfcrate"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_pfcrate") + 1, "it_pfcrate"));
                if (allFields.Contains("it_pdisc"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_pdisc") + 1, "it_pdisc"));
                if (allFields.Contains("it_pqty"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_pqty") + 1, "it_pqty"));
                if (allFields.Contains("it_lineno"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_lineno") + 1, "it_lineno"));
                if (allFields.Contains("it_fundec"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_fundec") + 1, "it_fundec"));
                if (allFields.Contains("it_pfundec"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_pfundec") + 1, "it_pfundec"));
                if (allFields.Contains("it_rcvat"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_rcvat") + 1, "it_rcvat"));
                // it_lc is the last entry. Fields that appear only in the integer list, such as
                // it_activid or it_servper, never reach the switch below.
                if (allFields.Contains("it_lc"))
                    fieldsToCheckForEmpty.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("it_lc") + 1, "it_lc"));

                // Check for invalid values   
                if ((fieldsToCheckAsInteger.Count > 0) || (fieldsToCheckAsDate.Count > 0) || (fieldsToCheckForEmpty.Count > 0))
                {
                    // The scan runs when any of the three lists has entries. fieldsToCheckForEmpty
                    // is filled regardless of rules, so the scan still runs whenever one of its
                    // columns exists, even if every rule is off. In that case every row is read
                    // and the switch cases do nothing.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same code string is passed to LogEndTime after the scan, which pairs the
                    // two calls.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.itran,Summary,Invalid values");

                    // RecNo() adds FoxPro's record number as the first column, named recno, before
                    // all of itran's columns. That leading column is why every stored ordinal in
                    // the date and empty lists is one more than the field's index in allFields.
                    // The reader itself is handed to each LogTableError and LogTableWarning call
                    // together with the message.
                    OleDbDataReader dataReaderTables = Database.GetDataReader("SELECT RecNo() as recno, * FROM itran", "itran", "");
                    // A null reader skips the whole scan. LogEndTime below still runs, so the
                    // timing pair stays complete.
                    if (dataReaderTables != null)
                    {
                        // Counts integer-field reads, not rows, and wraps to zero at 100000. It
                        // only drives the batch progress message.
                        int index = 0;
                        // Passed as the last argument to the feedback calls in the scan and
                        // cleared after the first of them, so only the first logged issue gets
                        // true. The date checks are the exception: they always pass true and leave
                        // this flag unchanged.
                        bool firstTime = true;
                        // Numbers the progress messages. It is incremented before use, so the
                        // first message says batch 1.
                        int batchCount = 0;
                        // Receives the string form of each integer field only to force the
                        // provider to convert it. The value is not examined afterwards.
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each row. A cancel request takes effect
                        // once the current row's checks have finished, and the reader is then
                        // closed below as usual.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (dataReaderTables.Read()))
                        {
                            // Created fresh for each row. It collects the integer fields whose
                            // read threw an InvalidOperationException, and the switch below skips
                            // those fields on this row only.
                            List<string> badFields = new List<string>();

                            // Integer type fields
                            foreach (string item in fieldsToCheckAsInteger)
                            {
                                // The read uses the column name, not an ordinal, so it does not
                                // depend on the plus-one shift. A conversion problem in the
                                // provider shows up here as an exception, and catching it is the
                                // whole purpose of the read.
                                try
                                {
                                    // Just read the field
                                    fieldValue = dataReaderTables[item].ToString();
                                }
                                catch (System.InvalidOperationException ioex)
                                {
                                    // Decimal value has too many decimal places or too large value for registered type
                                    if (ioex.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, "Cannot read value from '" + "itran." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstTime);
                                    else
                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, "Cannot read value from '" + "itran." + item + "'. Reason: " + ioex.Message + ".", "id", "Unique ID", firstTime);
                                    // Only an InvalidOperationException adds the field to
                                    // badFields. This keeps the range checks below from reading
                                    // the same value again on this row.
                                    badFields.Add(item);
                                    firstTime = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, but the
                                    // field is not added to badFields, so its switch case still
                                    // runs on this row.
                                    HealthCheckerFeedback.LogTableError("itran", dataReaderTables, "Cannot read value from '" + "itran." + item + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstTime);
                                    firstTime = false;
                                }

                                // Report progress every 100000 values read
                                index++;
                                // Worked example: with 40 integer fields present, 100000 reads are
                                // reached after 2500 rows, which produces 'batch 1', and 'batch 2'
                                // follows after 5000 rows. With no integer fields the counter
                                // never moves and no batch messages appear.
                                if (index == 100000)
                                {
                                    // batchCount is incremented inside the call, so the numbering
                                    // starts at 1 and continues through the whole scan.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batchCount));
                                    index = 0;
                                }
                            }

                            // Date type fields
                            foreach (KeyValuePair<int, string> item in fieldsToCheckAsDate)
                            {
                                // Check date value of 'key'
                                if (!dataReaderTables.IsDBNull(item.Key))
                                {
                                    // Only years before 1899 are examined further, and a null date
                                    // is skipped entirely. For example, 15/03/1880 goes on to the
                                    // inner test, while any date in 1899 or later passes with
                                    // nothing logged.
                                    if (dataReaderTables.GetDateTime(item.Key).Year < 1899)
                                    {
                                        // The value is fetched a second time to build the message.
                                        // The first call only supplied the year for the test.
                                        DateTime date = dataReaderTables.GetDateTime(item.Key);
                                        // Years 1752 and earlier produce an error, and years 1753
                                        // to 1898 produce a very-old-date warning. For example,
                                        // 01/06/1700 is an error and 01/06/1850 is a warning.
                                        if (date.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("itran", dataReaderTables, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // A row whose state column reads as the text 2 counts as an empty
                            // record. Only the required-field cases use this flag, logging a
                            // warning instead of an error. When the table has no state column,
                            // every row counts as not empty.
                            bool isEmptyRecord = (allFields.Contains("state") && dataReaderTables["state"].ToString() == "2");

                            // Fields to check for empty
                            foreach (KeyValuePair<int, string> item in fieldsToCheckForEmpty)
                            {
                                // Fields that failed the integer read on this row are skipped.
                                // This only affects fields that are in both lists; fields such as
                                // state, it_doc or datecreated are never in badFields.
                                if (!badFields.Contains(item.Value))
                                {
                                    // Dispatches on the field name. Each case checks its own
                                    // DoCheckRule flag, so different fields can be governed by
                                    // different rules even though the list itself is not filtered
                                    // by rule.
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // Required-value rule for id. Nothing is checked when
                                            // MissingValuesFoundInRequiredFields is off.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValuesFoundInRequiredFields))
                                            {
                                                // id is reported when it is null, or when it is zero
                                                // outside a pre-migration check. For example, an id
                                                // of 0 is flagged in a normal run but accepted when
                                                // IsPreMigrationHealthCheck is true, and an id of 15
                                                // is never flagged here.
                                                if (dataReaderTables.IsDBNull(item.Key) || (dataReaderTables.GetDecimalSafe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // isEmptyRecord only chooses the severity: a row
                                                    // whose state is 2 is still reported, but as a
                                                    // warning.
                                                    if (isEmptyRecord)
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, "Field 'itran.id' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, "Field 'itran.id' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    // Cleared after either severity, so later issues in
                                                    // the scan pass false no matter which kind came
                                                    // first.
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // Required-value rule for datecreated, under the same
                                            // MissingValuesFoundInRequiredFields switch as id.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValuesFoundInRequiredFields))
                                            {
                                                // datecreated counts as missing when it is null or
                                                // equals VariantBlankDate. Any other date, however
                                                // old, passes here and is left to the date loop
                                                // above.
                                                if (dataReaderTables.IsDBNull(item.Key) || dataReaderTables.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isEmptyRecord)
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, "Field 'itran.datecreated' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, "Field 'itran.datecreated' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValuesFoundInRequiredFields))
                                            {
                                                // Same test as datecreated, applied to datemodified:
                                                // a null or VariantBlankDate is reported, with the
                                                // severity again chosen by isEmptyRecord.
                                                if (dataReaderTables.IsDBNull(item.Key) || dataReaderTables.GetDateTime(item.Key) == VariantBlankDate)
                                                {
                                                    if (isEmptyRecord)
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, "Field 'itran.datemodified' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, "Field 'itran.datemodified' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValuesFoundInRequiredFields))
                                            {
                                                // state is missing when it is null or GetInt16Safe
                                                // returns 0. A row with state 2 is not flagged here;
                                                // its empty-record flag only affects the other
                                                // required fields.
                                                if (dataReaderTables.IsDBNull(item.Key) || dataReaderTables.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (isEmptyRecord)
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, "Field 'itran.state' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, "Field 'itran.state' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "it_doc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValuesFoundInRequiredFields))
                                            {
                                                // it_doc is missing when it is null or GetStringSafe
                                                // returns an empty string.
                                                if (dataReaderTables.IsDBNull(item.Key) || dataReaderTables.GetStringSafe(item.Key) == "")
                                                {
                                                    if (isEmptyRecord)
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, "Field 'itran.it_doc' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, "Field 'itran.it_doc' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "it_quan":
                                            // Range checks are split over two rules:
                                            // CheckValueRanges governs the lower bound and
                                            // CheckExpectedValueRanges the upper, so either side
                                            // can be turned off on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999;
                                                    // Zero never triggers a range report because of the
                                                    // value1 != 0 guard, and nulls are skipped by the
                                                    // IsDBNull test. For it_quan, -100000000 is reported
                                                    // as below -99999999, while -99999999 itself passes.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_quan' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999;
                                                    // Upper bound 999999999: a quantity of 1000000000 is
                                                    // reported as an error, while 999999999 passes. The
                                                    // value is read again in this block, not carried
                                                    // over from the lower-bound block.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_quan' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    // it_price is accepted from -999999999 to
                                                    // 9999999999.
                                                    decimal min1 = -999999999;
                                                    // For example, an it_price of -1000000000 is
                                                    // reported here as an error, and -500 passes.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_price' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    // The literal is too large for int, so it is a long,
                                                    // which converts to decimal without loss.
                                                    decimal max1 = 9999999999;
                                                    // An it_price of 10000000000 is reported as an
                                                    // error, while 9999999999 passes.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_price' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_disc":
                                            // it_disc logs warnings rather than errors, and its
                                            // messages say 'expected' where the error messages say
                                            // 'allowed'.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999;
                                                    // it_disc's lower bound is -99999, so -100000 is
                                                    // warned here and -99999 passes.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_disc' value '{0}' is less than the expected minimum value '-99999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999;
                                                    // it_disc's upper bound is 999999, so 1000000 is
                                                    // warned and 999999 passes. The lower and upper
                                                    // bounds are not symmetric.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_disc' value '{0}' is greater than the expected maximum value '999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_lineval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_lineval has the same bounds as it_price:
                                                    // -1000000000 is an error, and anything from
                                                    // -999999999 up passes this side.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_lineval' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // An it_lineval above 9999999999, such as
                                                    // 10000000000, is reported as an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_lineval' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_status":
                                            // Code validation runs only when CheckInvalidCodes is
                                            // on; nulls are skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidCodes))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    string value1 = dataReaderTables.GetStringSafe(item.Key);
                                                    // The comparison is exact and case-sensitive: 'A',
                                                    // 'D', 'E' and 'X' pass, while 'a', an empty string
                                                    // or any other text is warned. ToKeyDisplayText
                                                    // formats the value for the message.
                                                    if (value1 != "A" && value1 != "D" && value1 != "E" && value1 != "X")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, "Unrecognized code '" + value1.ToKeyDisplayText() + "' in field '" + "itran." + item.Value + "'. Recognized codes are 'A, D, E, X'", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_recno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999;
                                                    // it_recno is accepted from -999999 to 9999999; for
                                                    // example, -1000000 is reported as an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_recno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999;
                                                    // An it_recno of 10000000 exceeds 9999999 and is
                                                    // reported as an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_recno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_exvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_exvat uses the -999999999 lower bound;
                                                    // -1000000000 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_exvat' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // it_exvat's upper bound is 9999999999; 10000000000
                                                    // is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_exvat' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_discval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_discval below -999999999 is an error; for
                                                    // example, -1000000000.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_discval' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // it_discval above 9999999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_discval' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_sett1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_sett1 is checked against -999999999 as its
                                                    // lower bound.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_sett1' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // it_sett1 is checked against 9999999999 as its
                                                    // upper bound; a zero value skips both sides.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_sett1' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_sett2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_sett2 uses the same lower bound as it_sett1,
                                                    // -999999999.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_sett2' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // it_sett2's upper bound is 9999999999, reported as
                                                    // an error when exceeded.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_sett2' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_overall":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_overall below -999999999 is reported as an
                                                    // error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_overall' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // it_overall above 9999999999 is reported as an
                                                    // error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_overall' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_vatval is checked against -999999999;
                                                    // -1000000000 would be an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_vatval' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // it_vatval is checked against 9999999999 on the
                                                    // upper side.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_vatval' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_vatpct":
                                            // it_vatpct logs warnings, not errors, on both sides.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -9999;
                                                    // it_vatpct's lower bound is -9999, so -10000 is
                                                    // warned and -9999 passes.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_vatpct' value '{0}' is less than the expected minimum value '-9999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 99999;
                                                    // it_vatpct's upper bound is 99999, so 100000 is
                                                    // warned and a value such as 20 passes.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_vatpct' value '{0}' is greater than the expected maximum value '99999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_cost below -999999999 is reported as an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_cost' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // it_cost above 9999999999 is reported as an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_cost' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_priorty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = 0;
                                                    // The lower bound is 0 and zero itself is skipped,
                                                    // so only negative priorities fail here; for
                                                    // example, -1 is reported as an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_priorty' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9;
                                                    // it_priorty's upper bound is 9, so 10 is an error
                                                    // while 1 to 9 pass.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_priorty' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_qtyallc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999;
                                                    // it_qtyallc shares it_quan's lower bound:
                                                    // -100000000 is an error, -99999999 passes.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtyallc' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999;
                                                    // it_qtyallc's upper bound is 999999999; 1000000000
                                                    // is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtyallc' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_qtypick":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999;
                                                    // it_qtypick below -99999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtypick' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999;
                                                    // it_qtypick above 999999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtypick' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_qtydelv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999;
                                                    // it_qtydelv below -99999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtydelv' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999;
                                                    // it_qtydelv above 999999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtydelv' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_qtyinv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999;
                                                    // it_qtyinv below -99999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtyinv' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999;
                                                    // it_qtyinv above 999999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtyinv' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_fcrate":
                                            // it_fcrate logs warnings, not errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -9999999999;
                                                    // it_fcrate's lower bound is -9999999999, so
                                                    // -10000000000 is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 99999999999;
                                                    // it_fcrate's upper bound is 99999999999, so
                                                    // 100000000000 is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = 0;
                                                    // it_fcdec has a lower bound of 0; with zero
                                                    // skipped, only negatives such as -1 fail.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9;
                                                    // it_fcdec's upper bound is 9, so 10 is reported as
                                                    // an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_supunit":
                                            // it_supunit logs warnings rather than errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -9999999;
                                                    // it_supunit's lower bound is -9999999, so -10000000
                                                    // is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_supunit' value '{0}' is less than the expected minimum value '-9999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 99999999;
                                                    // it_supunit's upper bound is 99999999, so 100000000
                                                    // is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_supunit' value '{0}' is greater than the expected maximum value '99999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_ntmass":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -9999999;
                                                    // it_ntmass logs warnings with the same bounds as
                                                    // it_supunit; -10000000 is warned here.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_ntmass' value '{0}' is less than the expected minimum value '-9999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 99999999;
                                                    // it_ntmass's upper bound is 99999999.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_ntmass' value '{0}' is greater than the expected maximum value '99999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_qtyover":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999;
                                                    // it_qtyover uses the quantity bounds; -100000000 is
                                                    // an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtyover' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999;
                                                    // it_qtyover above 999999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtyover' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_qtyorig":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999;
                                                    // it_qtyorig below -99999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtyorig' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999;
                                                    // it_qtyorig above 999999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_qtyorig' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_bscost":
                                            // it_bscost has the widest range in the list and logs
                                            // warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999999;
                                                    // it_bscost's lower bound is -999999999999, so
                                                    // -1000000000000 is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_bscost' value '{0}' is less than the expected minimum value '-999999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999999;
                                                    // it_bscost's upper bound is 9999999999999, so
                                                    // 10000000000000 is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_bscost' value '{0}' is greater than the expected maximum value '9999999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_poline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999;
                                                    // it_poline is accepted from -999999 to 9999999, the
                                                    // same range as it_recno; -1000000 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_poline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999;
                                                    // it_poline above 9999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_poline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_uline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999;
                                                    // it_uline uses the same range as it_poline;
                                                    // -1000000 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_uline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999;
                                                    // it_uline above 9999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_uline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_pprice":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999999;
                                                    // it_pprice's lower bound is -99999999999, wider
                                                    // than it_price's; -100000000000 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_pprice' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999999;
                                                    // it_pprice's upper bound is 999999999999;
                                                    // 1000000000000 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_pprice' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_pfcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -9999999999;
                                                    // it_pfcrate mirrors it_fcrate, logging warnings
                                                    // with the same bounds; -10000000000 is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_pfcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 99999999999;
                                                    // it_pfcrate's upper bound is 99999999999.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_pfcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_pdisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_pdisc logs warnings; its lower bound is
                                                    // -999999999, much wider than it_disc's.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_pdisc' value '{0}' is less than the expected minimum value '-999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // it_pdisc's upper bound is 9999999999, so
                                                    // 10000000000 is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_pdisc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_pqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999;
                                                    // it_pqty uses the quantity bounds; -100000000 is an
                                                    // error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_pqty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999;
                                                    // it_pqty above 999999999 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_pqty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_lineno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -9999;
                                                    // it_lineno's lower bound is -9999, so -10000 is an
                                                    // error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_lineno' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 99999;
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_lineno' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_fundec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = 0;
                                                    // it_fundec, like it_fcdec, fails only when
                                                    // negative, because zero is skipped and the lower
                                                    // bound is 0.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_fundec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9;
                                                    // it_fundec's upper bound is 9; 10 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_fundec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_pfundec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = 0;
                                                    // it_pfundec follows it_fundec: only negative values
                                                    // fail this side.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_pfundec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9;
                                                    // it_pfundec above 9 is an error.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("itran", dataReaderTables, string.Format("Field 'itran.it_pfundec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_rcvat":
                                            // it_rcvat logs warnings rather than errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -99999999999;
                                                    // it_rcvat's lower bound is -99999999999, so
                                                    // -100000000000 is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_rcvat' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 999999999999;
                                                    // it_rcvat's upper bound is 999999999999.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_rcvat' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "it_lc":
                                            // it_lc logs warnings as well.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal min1 = -999999999;
                                                    // it_lc's lower bound is -999999999, so -1000000000
                                                    // is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsLess<decimal>(item.Key, min1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_lc' value '{0}' is less than the expected minimum value '-999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckExpectedValueRanges))
                                            {
                                                if (!dataReaderTables.IsDBNull(item.Key))
                                                {
                                                    decimal value1 = dataReaderTables.GetDecimalSafe(item.Key);
                                                    decimal max1 = 9999999999;
                                                    // it_lc's upper bound is 9999999999, so 10000000000
                                                    // is warned.
                                                    if (value1 != 0 && dataReaderTables.FieldValueIsGreater<decimal>(item.Key, max1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("itran", dataReaderTables, string.Format("Field 'itran.it_lc' value '{0}' is greater than the expected maximum value '9999999999' for this field", value1), "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closes the reader once the loop ends, whether it reached the last row or
                        // stopped on cancellation, and drops the reference.
                        dataReaderTables.Close(); dataReaderTables = null;
                    }
                    // This message doubles as a time stamp code.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.itran,Summary,Invalid values");
                }

                // Duplicate detection has its own rule and runs whether or not the value scan
                // above ran.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicatePrimaryKeys))
                {
                    // The start code is logged before the cancel and pre-migration tests, so the
                    // start and end pair appears even when the query is skipped.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.itran,Summary,Duplicates");
                    // Skipped on cancellation, during a pre-migration check, or when the table has
                    // no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each result row is one id value that occurs more than once, together
                        // with its count; the count column is never read.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM itran GROUP BY id HAVING count(*) > 1", "itran", "");
                        if (reader != null)
                        {
                            // Counts reported duplicates only to decide which call passes true as
                            // the last argument.
                            int index = 0;
                            while (reader.Read())
                            {
                                // GetExpression fetches the id for the message. The last argument
                                // is true for the first duplicate and again after every 100000,
                                // because index wraps to zero.
                                HealthCheckerFeedback.LogTableError("itran", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (index == 0));
                                // For example, result rows 1, 100001 and 200001 pass true, and all
                                // others pass false.
                                if ((++index) == 100000) index = 0;
                            }
                            // Closed only when the query returned a reader; the end code below is
                            // logged either way.
                            reader.Close(); reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.itran,Summary,Duplicates");
                }
                // For each child key column present in itran, the parent table's field list is
                // fetched and, if the parent has the matching key, a LEFT OUTER JOIN returns the
                // itran rows whose key has no parent. Cancellation is tested only before each
                // lookup starts, not while its rows are being read.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingForeignKeys))
                {
                    // it_doc is matched against ihead.ih_doc.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_doc"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,ihead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's field names are requested with itran as the second
                        // argument. If ihead lacks ih_doc, the query is skipped but the timing
                        // pair is still logged.
                        string[] childFields = Database.GetAllFieldNames("ihead", "itran");
                        if (childFields.Contains("ih_doc"))
                        {
                            // IsNull(parent.ih_doc) keeps only the rows where the join found no
                            // parent, and the it_doc != "" term leaves blank keys out, so a blank
                            // it_doc is never called an orphan. RecNo() again leads the column
                            // list, followed by all itran columns.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN ihead parent on child.it_doc == parent.ih_doc where IsNull(parent.ih_doc) and (child.it_doc != \"\") ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    // The orphaned key is shown through ToKeyDisplayText, and each
                                    // row is logged as an error under the Unique ID label.
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'ihead' for foreign key '" + reader["it_doc"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    // Same wrap as the duplicate check: the first orphan, and
                                    // every 100000th after it, passes true.
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        // Logged even when the join did not run, pairing the start code above.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,ihead,Orphans");
                    }
                    // it_anal is matched against ssale.ss_acode; blank analysis codes are excluded
                    // by the query.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_anal"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,ssale,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] childFields = Database.GetAllFieldNames("ssale", "itran");
                        // If ssale has no ss_acode column, no query runs and nothing is reported
                        // for this key.
                        if (childFields.Contains("ss_acode"))
                        {
                            // Rows with a non-blank it_anal and no ssale row having that ss_acode
                            // are returned and logged as errors.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN ssale parent on child.it_anal == parent.ss_acode where IsNull(parent.ss_acode) and (child.it_anal != \"\") ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + reader["it_anal"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,ssale,Orphans");
                    }
                    // it_cntorig is matched against vcntry.vt_country.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_cntorig"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,vcntry,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] childFields = Database.GetAllFieldNames("vcntry", "itran");
                        if (childFields.Contains("vt_country"))
                        {
                            // A blank it_cntorig is excluded, so only rows naming a country with
                            // no vcntry entry are reported.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN vcntry parent on child.it_cntorig == parent.vt_country where IsNull(parent.vt_country) and (child.it_cntorig != \"\") ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '" + reader["it_cntorig"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,vcntry,Orphans");
                    }
                    // it_comcode is matched against vcomm.vc_commod.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_comcode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,vcomm,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] childFields = Database.GetAllFieldNames("vcomm", "itran");
                        if (childFields.Contains("vc_commod"))
                        {
                            // Blank commodity codes are excluded; each remaining unmatched row is
                            // logged as an error.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN vcomm parent on child.it_comcode == parent.vc_commod where IsNull(parent.vc_commod) and (child.it_comcode != \"\") ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'vcomm' for foreign key '" + reader["it_comcode"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,vcomm,Orphans");
                    }
                    // it_cwcode is matched against cware.cw_code.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_cwcode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] childFields = Database.GetAllFieldNames("cware", "itran");
                        if (childFields.Contains("cw_code"))
                        {
                            // Rows with a non-blank it_cwcode and no cware row of that code are
                            // reported.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN cware parent on child.it_cwcode == parent.cw_code where IsNull(parent.cw_code) and (child.it_cwcode != \"\") ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + reader["it_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,cware,Orphans");
                    }
                    // it_fcurr is matched against zxchg.xc_curr.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] childFields = Database.GetAllFieldNames("zxchg", "itran");
                        if (childFields.Contains("xc_curr"))
                        {
                            // A blank it_fcurr is excluded; any other currency code missing from
                            // zxchg is logged.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN zxchg parent on child.it_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.it_fcurr != \"\") ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + reader["it_fcurr"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,zxchg,Orphans");
                    }
                    // it_stock is matched against cname.cn_ref.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_stock"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] childFields = Database.GetAllFieldNames("cname", "itran");
                        if (childFields.Contains("cn_ref"))
                        {
                            // Blank stock references are excluded; each unmatched row is logged as
                            // an error.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN cname parent on child.it_stock == parent.cn_ref where IsNull(parent.cn_ref) and (child.it_stock != \"\") ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["it_stock"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,cname,Orphans");
                    }
                    // it_jwiprid is matched against jwipr.id, a numeric key.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_jwiprid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,jwipr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] childFields = Database.GetAllFieldNames("jwipr", "itran");
                        // The parent key checked for is id in jwipr.
                        if (childFields.Contains("id"))
                        {
                            // This key is numeric, so the filter excludes zero instead of blank.
                            // An it_jwiprid of 0 is never reported, while 57 with no jwipr row of
                            // id 57 is.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN jwipr parent on child.it_jwiprid == parent.id where IsNull(parent.id) and (child.it_jwiprid != 0) ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'jwipr' for foreign key '" + reader["it_jwiprid"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,jwipr,Orphans");
                    }
                    // it_jlineid is matched against jcline.id.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_jlineid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,jcline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] childFields = Database.GetAllFieldNames("jcline", "itran");
                        if (childFields.Contains("id"))
                        {
                            // Zero is excluded as the no-link value; each other it_jlineid with no
                            // jcline row is logged.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN jcline parent on child.it_jlineid == parent.id where IsNull(parent.id) and (child.it_jlineid != 0) ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + reader["it_jlineid"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,jcline,Orphans");
                    }
                    // it_plineid is also matched against jcline.id, the second key checked against
                    // that table.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("it_plineid"))
                    {
                        // Uses the same timing code as the it_jlineid lookup, so both jcline
                        // lookups log their own start and end under one code.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.itran,jcline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // jcline's field list is fetched again here, not reused from the
                        // it_jlineid block.
                        string[] childFields = Database.GetAllFieldNames("jcline", "itran");
                        if (childFields.Contains("id"))
                        {
                            // As with it_jlineid, zero is excluded; a non-zero it_plineid with no
                            // jcline row is reported.
                            OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM itran child LEFT OUTER JOIN jcline parent on child.it_plineid == parent.id where IsNull(parent.id) and (child.it_plineid != 0) ", "itran", "");
                            if (reader != null)
                            {
                                int index = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("itran", reader, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + reader["it_plineid"].ToKeyDisplayText() + "'", "id", "Unique ID", (index == 0));
                                    if ((++index) == 100000) index = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.itran,jcline,Orphans");
                    }

                    // This message doubles as a time stamp code.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.itran,Orphans");
                }
            }

            // This completes the health check
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion

        #endregion
    }
}
