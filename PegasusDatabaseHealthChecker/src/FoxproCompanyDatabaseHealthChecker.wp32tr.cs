/*
 * Checks every row of the wp32tr table for unreadable numbers, very old or missing dates, empty
 * key values, out-of-range amounts and unknown codes, then looks for repeated id values, sending
 * each finding to HealthCheckerFeedback. The method first lists the table's columns and sorts them
 * into three lists: numeric columns whose read is tested, date columns, and columns with per-field
 * rules. One forward pass of an OLE DB reader over "SELECT RecNo() as recno, *" then applies all
 * three lists to each row, in that order, so a failed numeric read can mute the later checks on
 * that field for the same row. A second query groups by id to find duplicates. Both stages honour
 * the cancel flag on HealthCheckerFeedback.Result and sit between one LogPhaseStart and one
 * LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{    
    partial class FoxproCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Runs the whole wp32tr validation in a fixed order: build the field lists, scan every
        /// row, then run the duplicate query. Each stage is wrapped in its own
        /// LogStartTime/LogEndTime pair, and the method has no early return, so LogPhaseEnd at the
        /// bottom always closes the phase opened at the top. Any exception thrown by the reader or
        /// a helper inside the row loop is not caught here except around the numeric reads, so it
        /// leaves the method before the reader is closed.
        /// </summary>
        private void ValidateTable_wp32tr()
        {
            // The three strings are the table name, the table key passed to the feedback log and a
            // caption; nothing in this method depends on them, but every later log call repeats
            // "wp32tr", so renaming the table means changing each string literal in the method.
            HealthCheckerFeedback.LogPhaseStart("Table wp32tr", "wp32tr", "P32 Transactions");

            // If the table is absent, no lists are built, no reader is opened and no errors are
            // logged; control falls through to LogPhaseEnd so the phase is still closed.
            if (Database.DoesTableExist("wp32tr"))
            {
                // Get field definition array object to hold all field names found
                var fieldNames = Database.GetAllFieldNames("wp32tr");
                
                // Categorise out all the fields that have rules to be checked first
                #region Sort Fields By Category

                List<string> decimalFields = new List<string>();
                // A column joins decimalFields only when the VerifyNumeric rule is on and the
                // column exists, so reading it later by name cannot fail for a missing column. The
                // rule is asked afresh for each field; with the rule off the list stays empty. id
                // is read here as a number too, so an unreadable id is reported by the read check
                // and then skipped by the id emptiness check for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("id")) decimalFields.Add("id");
                // w3_week is read here first; if the read throws an InvalidOperationException its
                // name goes into that row's issueFields and its -9 to 99 range test is skipped for
                // the row.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_week")) decimalFields.Add("w3_week");
                // w3_month gets the same early read test as w3_week; a read failure here
                // suppresses its -9 to 99 range test in the switch below for the same row.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_month")) decimalFields.Add("w3_month");
                // w3_period shares the -9 to 99 bounds with w3_week and w3_month, and its read
                // test here decides whether that range test runs for the row.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_period")) decimalFields.Add("w3_period");
                // w3_grtax is tested here for a readable decimal, and later in the switch against
                // -99999999999 and 999999999999.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_grtax")) decimalFields.Add("w3_grtax");
                // w3_stlnded follows the same pattern: a readable-decimal test here, then the wide
                // warning range in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_stlnded")) decimalFields.Add("w3_stlnded");
                // w3_txcrpd is added only if present in this copy of the table; a missing column
                // leaves it out of both this list and keyFieldIndexes.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_txcrpd")) decimalFields.Add("w3_txcrpd");
                // w3_nttax joins the readability test; its range test below warns rather than
                // errors.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_nttax")) decimalFields.Add("w3_nttax");
                // w3_grnic goes through the read test; a failure that is not an
                // InvalidOperationException is logged but does not add the field to issueFields,
                // so its range test still runs for that row.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_grnic")) decimalFields.Add("w3_grnic");
                // w3_ssprec joins the readability list; the similar-looking w3_ssprecp further
                // down has a much narrower range.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_ssprec")) decimalFields.Add("w3_ssprec");
                // w3_smprec is read once here per row and read again by GetDecimalSafe in each of
                // its two range blocks.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_smprec")) decimalFields.Add("w3_smprec");
                // w3_spprec is added under the same VerifyNumeric guard; the guard is re-evaluated
                // per field but gives the same answer each time within one call.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_spprec")) decimalFields.Add("w3_spprec");
                // w3_saprec joins the list in table-independent order; the order of this list is
                // the order in which read failures are reported for a row.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_saprec")) decimalFields.Add("w3_saprec");
                // w3_nichol is read here; an oversized stored value surfaces as the provider's
                // "could not determine the Decimal value" message and is reported with the size
                // wording.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_nichol")) decimalFields.Add("w3_nichol");
                // w3_nicded joins the read test; its name is what ends up in issueFields when the
                // read fails.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_nicded")) decimalFields.Add("w3_nicded");
                // w3_netnic goes into the read list; the later range check uses the wide
                // -99999999999 to 999999999999 bounds.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_netnic")) decimalFields.Add("w3_netnic");
                // w3_amount is read as a string purely to force the provider to convert it; the
                // converted text is not checked against anything.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_amount")) decimalFields.Add("w3_amount");
                // w3_ssppd joins the read list; all the "ppd" columns share the wide warning range
                // below.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_ssppd")) decimalFields.Add("w3_ssppd");
                // w3_smppd is added only when present, like every other entry here.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_smppd")) decimalFields.Add("w3_smppd");
                // w3_spppd is added under VerifyNumeric; with that rule off, a bad decimal in this
                // column can reach GetDecimalSafe in the switch instead.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_spppd")) decimalFields.Add("w3_spppd");
                // w3_sappd joins the list; every read here also advances the 100000-read progress
                // counter.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_sappd")) decimalFields.Add("w3_sappd");
                // w3_smpcomp is read here; its range check below uses the wide bounds, unlike the
                // narrower "rp" and "sp" columns that follow.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_smpcomp")) decimalFields.Add("w3_smpcomp");
                // w3_sppcomp joins the read test under the same rule.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_sppcomp")) decimalFields.Add("w3_sppcomp");
                // w3_sapcomp joins the read test; a failure skips its range checks for the current
                // row only, because issueFields is rebuilt per row.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_sapcomp")) decimalFields.Add("w3_sapcomp");
                // w3_ssprecp joins the read list; in the switch its range is only -9999 to 99999.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_ssprecp")) decimalFields.Add("w3_ssprecp");
                // w3_smprerp is read here; in the switch its bounds are -99999 to 999999.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_smprerp")) decimalFields.Add("w3_smprerp");
                // w3_smpcmrp shares the -99999 to 999999 bounds with w3_smprerp below.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_smpcmrp")) decimalFields.Add("w3_smpcmrp");
                // w3_smpresp joins the list; range -99999 to 999999 in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_smpresp")) decimalFields.Add("w3_smpresp");
                // w3_smpcmsp completes the group of four columns checked against -99999 to 999999.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_smpcmsp")) decimalFields.Add("w3_smpcmsp");
                // w3_aspppd returns to the wide -99999999999 to 999999999999 warning range.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_aspppd")) decimalFields.Add("w3_aspppd");
                // w3_aspprec joins the read test with the wide range in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_aspprec")) decimalFields.Add("w3_aspprec");
                // w3_asppcom joins the read test with the wide range in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_asppcom")) decimalFields.Add("w3_asppcom");
                // w3_erni is read here and range-checked with warnings below.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_erni")) decimalFields.Add("w3_erni");
                // w3_eeni is read here and range-checked with warnings below.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_eeni")) decimalFields.Add("w3_eeni");
                // w3_lvearn joins the read test; its range check uses the wide bounds.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_lvearn")) decimalFields.Add("w3_lvearn");
                // w3_lvrate joins the read test; like w3_ssprecp it is held to -9999 to 99999.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_lvrate")) decimalFields.Add("w3_lvrate");
                // w3_lvalw joins the read test with the wide range.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_lvalw")) decimalFields.Add("w3_lvalw");
                // w3_pglnded joins the read test with the wide range.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_pglnded")) decimalFields.Add("w3_pglnded");
                // w3_spbppd begins the "spbp" columns, all checked against the wide range.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_spbppd")) decimalFields.Add("w3_spbppd");
                // w3_spbprec joins the read test under the same rule.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_spbprec")) decimalFields.Add("w3_spbprec");
                // w3_spbpcom joins the read test under the same rule.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_spbpcom")) decimalFields.Add("w3_spbpcom");
                // w3_offerni joins the read test; its range check warns outside the wide bounds.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_offerni")) decimalFields.Add("w3_offerni");
                // w3_c1ani joins the read test; its range check warns outside the wide bounds.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_c1ani")) decimalFields.Add("w3_c1ani");
                // w3_snlppd begins the three "snlp" columns, each with the wide range below.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_snlppd")) decimalFields.Add("w3_snlppd");
                // w3_snlprec joins the read test.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_snlprec")) decimalFields.Add("w3_snlprec");
                // w3_snlpcom joins the read test.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_snlpcom")) decimalFields.Add("w3_snlpcom");
                // w3_spbpnip joins the read test; the last three entries share the wide range.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_spbpnip")) decimalFields.Add("w3_spbpnip");
                // w3_spbpnir joins the read test.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_spbpnir")) decimalFields.Add("w3_spbpnir");
                // w3_spbpnic is the last numeric column; the decimalFields list order ends here
                // and matches the switch order below.
                if (DoCheckRule(HealthCheckerRuleTypes.VerifyNumeric))
                    if (fieldNames.Contains("w3_spbpnic")) decimalFields.Add("w3_spbpnic");
                // Each entry pairs a reader ordinal with the column name: the ordinal is the
                // column's position in fieldNames plus 1, because the scan query puts its recno
                // column first. For example, a column at position 0 in fieldNames is read at
                // ordinal 1.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Date columns are collected only while CheckForOldDates is on; with it off, no
                // old-date warnings or errors are produced, though datecreated and datemodified
                // can still be reported as empty through keyFieldIndexes.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates))
                    if (fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // datemodified is checked here for age and again below for emptiness, so one row
                // can produce both kinds of message for it.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates))
                    if (fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // w3_dtepaid gets only the age check; it has no entry in keyFieldIndexes, so an
                // empty value is never reported.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates))
                    if (fieldNames.Contains("w3_dtepaid")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_dtepaid") + 1, "w3_dtepaid"));
                // sq_crdate gets only the age check, like w3_dtepaid.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates))
                    if (fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                // w3_paydate gets only the age check.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates))
                    if (fieldNames.Contains("w3_paydate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_paydate") + 1, "w3_paydate"));
                // sq_amdate gets only the age check; the list therefore holds at most six entries.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates))
                    if (fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                // This list is filled whatever rules are enabled; each case in the switch asks for
                // its own rule per row instead. As a result the row scan below runs whenever any
                // listed column exists, even if every rule is off.
                List<KeyValuePair<int, string>> keyFieldIndexes = new List<KeyValuePair<int, string>>();
                // id is checked for emptiness: null always counts, and zero counts unless this is
                // a pre-migration run.
                if (fieldNames.Contains("id")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                // datecreated is checked for being null or equal to VariantBlankDate.
                if (fieldNames.Contains("datecreated")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // datemodified has the same emptiness check as datecreated.
                if (fieldNames.Contains("datemodified")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is flagged when null or zero; the same column also decides isSystemTable
                // for each row.
                if (fieldNames.Contains("state")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                // w3_week is range-checked against -9 and 99, logged as errors rather than
                // warnings.
                if (fieldNames.Contains("w3_week")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_week") + 1, "w3_week"));
                // w3_month shares the -9 to 99 error range.
                if (fieldNames.Contains("w3_month")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_month") + 1, "w3_month"));
                // w3_period shares the -9 to 99 error range.
                if (fieldNames.Contains("w3_period")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_period") + 1, "w3_period"));
                // w3_type is the only code column: any non-null value other than "W" is warned
                // about.
                if (fieldNames.Contains("w3_type")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_type") + 1, "w3_type"));
                // w3_grtax gets the wide warning range; the same pattern holds for the entries
                // below unless their case says otherwise.
                if (fieldNames.Contains("w3_grtax")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_grtax") + 1, "w3_grtax"));
                // w3_stlnded enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_stlnded")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_stlnded") + 1, "w3_stlnded"));
                // w3_txcrpd enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_txcrpd")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_txcrpd") + 1, "w3_txcrpd"));
                // w3_nttax enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_nttax")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_nttax") + 1, "w3_nttax"));
                // w3_grnic enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_grnic")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_grnic") + 1, "w3_grnic"));
                // w3_ssprec enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_ssprec")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_ssprec") + 1, "w3_ssprec"));
                // w3_smprec enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_smprec")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_smprec") + 1, "w3_smprec"));
                // w3_spprec enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_spprec")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_spprec") + 1, "w3_spprec"));
                // w3_saprec enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_saprec")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_saprec") + 1, "w3_saprec"));
                // w3_nichol enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_nichol")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_nichol") + 1, "w3_nichol"));
                // w3_nicded enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_nicded")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_nicded") + 1, "w3_nicded"));
                // w3_netnic enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_netnic")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_netnic") + 1, "w3_netnic"));
                // w3_amount enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_amount")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_amount") + 1, "w3_amount"));
                // w3_ssppd enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_ssppd")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_ssppd") + 1, "w3_ssppd"));
                // w3_smppd enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_smppd")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_smppd") + 1, "w3_smppd"));
                // w3_spppd enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_spppd")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_spppd") + 1, "w3_spppd"));
                // w3_sappd enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_sappd")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_sappd") + 1, "w3_sappd"));
                // w3_smpcomp enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_smpcomp")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_smpcomp") + 1, "w3_smpcomp"));
                // w3_sppcomp enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_sppcomp")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_sppcomp") + 1, "w3_sppcomp"));
                // w3_sapcomp enters the list at its reader ordinal.
                if (fieldNames.Contains("w3_sapcomp")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_sapcomp") + 1, "w3_sapcomp"));
                // w3_ssprecp uses the narrower -9999 to 99999 range.
                if (fieldNames.Contains("w3_ssprecp")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_ssprecp") + 1, "w3_ssprecp"));
                // w3_smprerp uses the -99999 to 999999 range.
                if (fieldNames.Contains("w3_smprerp")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_smprerp") + 1, "w3_smprerp"));
                // w3_smpcmrp uses the -99999 to 999999 range.
                if (fieldNames.Contains("w3_smpcmrp")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_smpcmrp") + 1, "w3_smpcmrp"));
                // w3_smpresp uses the -99999 to 999999 range.
                if (fieldNames.Contains("w3_smpresp")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_smpresp") + 1, "w3_smpresp"));
                // w3_smpcmsp uses the -99999 to 999999 range.
                if (fieldNames.Contains("w3_smpcmsp")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_smpcmsp") + 1, "w3_smpcmsp"));
                // w3_aspppd goes back to the wide range.
                if (fieldNames.Contains("w3_aspppd")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_aspppd") + 1, "w3_aspppd"));
                // w3_aspprec uses the wide range.
                if (fieldNames.Contains("w3_aspprec")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_aspprec") + 1, "w3_aspprec"));
                // w3_asppcom uses the wide range.
                if (fieldNames.Contains("w3_asppcom")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_asppcom") + 1, "w3_asppcom"));
                // w3_erni uses the wide range.
                if (fieldNames.Contains("w3_erni")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_erni") + 1, "w3_erni"));
                // w3_eeni uses the wide range.
                if (fieldNames.Contains("w3_eeni")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_eeni") + 1, "w3_eeni"));
                // w3_lvearn uses the wide range.
                if (fieldNames.Contains("w3_lvearn")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_lvearn") + 1, "w3_lvearn"));
                // w3_lvrate uses the narrower -9999 to 99999 range.
                if (fieldNames.Contains("w3_lvrate")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_lvrate") + 1, "w3_lvrate"));
                // w3_lvalw uses the wide range.
                if (fieldNames.Contains("w3_lvalw")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_lvalw") + 1, "w3_lvalw"));
                // w3_pglnded uses the wide range.
                if (fieldNames.Contains("w3_pglnded")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_pglnded") + 1, "w3_pglnded"));
                // w3_spbppd uses the wide range.
                if (fieldNames.Contains("w3_spbppd")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_spbppd") + 1, "w3_spbppd"));
                // w3_spbprec uses the wide range.
                if (fieldNames.Contains("w3_spbprec")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_spbprec") + 1, "w3_spbprec"));
                // w3_spbpcom uses the wide range.
                if (fieldNames.Contains("w3_spbpcom")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_spbpcom") + 1, "w3_spbpcom"));
                // w3_offerni uses the wide range.
                if (fieldNames.Contains("w3_offerni")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_offerni") + 1, "w3_offerni"));
                // w3_c1ani uses the wide range.
                if (fieldNames.Contains("w3_c1ani")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_c1ani") + 1, "w3_c1ani"));
                // w3_snlppd uses the wide range.
                if (fieldNames.Contains("w3_snlppd")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_snlppd") + 1, "w3_snlppd"));
                // w3_snlprec uses the wide range.
                if (fieldNames.Contains("w3_snlprec")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_snlprec") + 1, "w3_snlprec"));
                // w3_snlpcom uses the wide range.
                if (fieldNames.Contains("w3_snlpcom")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_snlpcom") + 1, "w3_snlpcom"));
                // w3_spbpnip uses the wide range.
                if (fieldNames.Contains("w3_spbpnip")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_spbpnip") + 1, "w3_spbpnip"));
                // w3_spbpnir uses the wide range.
                if (fieldNames.Contains("w3_spbpnir")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_spbpnir") + 1, "w3_spbpnir"));
                // w3_spbpnic is the last entry; a name added here without a matching case in the
                // switch is looped over but checked by nothing.
                if (fieldNames.Contains("w3_spbpnic")) keyFieldIndexes.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w3_spbpnic") + 1, "w3_spbpnic"));

                #endregion

                // The scan is skipped only when all three lists are empty, which in practice means
                // none of the listed columns exist, since keyFieldIndexes ignores the rule
                // settings.
                if ((decimalFields.Count > 0) || (dateFields.Count > 0) || (keyFieldIndexes.Count > 0))
                {
                    // Announces the row scan; later batch messages from the loop are logged to the
                    // same phase.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key passed here must match the one given to LogEndTime after the
                    // scan so the two calls pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wp32tr,Summary,Invalid values");

                    // Check every field value for the invalid values
                    OleDbDataReader tableReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wp32tr", "wp32tr");
                    // A null reader means the query could not be opened; the scan is then skipped
                    // silently, but LogEndTime below still runs.
                    if (tableReader != null)
                    {
                        // count tallies numeric reads, not rows: it rises once per field in
                        // decimalFields, so with 50 numeric fields a batch message appears every
                        // 2000 rows.
                        var count = 0;
                        // reportOnce is declared outside the row loop and only ever set to false,
                        // so it is true just until the first issue of the scan is logged through a
                        // path that clears it; every later call passes false.
                        var reportOnce = true;
                        // batch numbers the progress messages, starting at 1 for the first 100000
                        // reads.
                        var batch = 0;
                        // readValue only receives the converted text of each numeric field.
                        string readValue = string.Empty;
                        // The cancel flag is tested before each Read, so a cancel takes effect
                        // between rows and the current row is finished first.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
                        {
                            // issueFields is rebuilt for each row, so a read failure only mutes
                            // the switch checks for that field in that same row.
                            List<string> issueFields = new List<string>();

                            // Every numeric column is read before any date or key check runs on
                            // the row, which is what lets issueFields filter the switch below.
                            foreach (var fieldName in decimalFields)
                            {
                                // Check if this is an overflow error i.e. the value assigned to the field is too big for the Decimal variable
                                // which uses more bytes, or that too much precision has been provided when assigning to a Decimal type
                                try
                                {
                                    // Converting the cell to a string forces the provider to
                                    // produce a decimal; an oversized or over-precise value
                                    // surfaces at this point as an exception rather than later in
                                    // GetDecimalSafe.
                                    readValue = tableReader[fieldName].ToString();
                                }
                                catch(InvalidOperationException ex)
                                {
                                    // The provider's message prefix picks the wording: the size
                                    // explanation for this known message, otherwise the raw
                                    // exception text. The match depends on the exact English text
                                    // of the provider's message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wp32tr", tableReader, "Cannot read value from 'wp32tr." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", reportOnce);
                                    else
                                        HealthCheckerFeedback.LogTableError("wp32tr", tableReader, "Cannot read value from 'wp32tr." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", reportOnce);
                                    // Recording the field here makes the key-field loop skip it
                                    // for this row, so one bad cell produces one read error
                                    // instead of a read error plus range messages.
                                    issueFields.Add(fieldName);
                                    // Cleared after the first read failure; all later calls in the
                                    // scan pass false.
                                    reportOnce = false;
                                }
                                catch(Exception ex)
                                {
                                    // Other exception types are logged with their message but the
                                    // field is not added to issueFields, so its checks in the
                                    // switch still run for this row.
                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, "Cannot read value from 'wp32tr." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", reportOnce);
                                    reportOnce = false;
                                }

                                // Every 100000th read logs a progress message and resets the
                                // counter; the first message reads "batch 1".
                                if (++count == 100000)
                                {
                                    // batch is pre-incremented, so the message numbers run 1, 2, 3
                                    // and so on.
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", ++batch));
                                    // Resetting to zero restarts the next run of 100000 reads.
                                    count = 0;
                                }
                            }

                            // Validate the date fields
                            foreach (var dateField in dateFields)
                            {
                                // Check if the value is empty 
                                if (!tableReader.IsDBNull(dateField.Key))
                                {
                                    // Check for really old dates (anything before 1899), we assume the person who entered the
                                    // date made a mistake and that this isn't intentional

                                    if (tableReader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        // The date is fetched again for the message and the finer
                                        // test. A year of 1700 is logged as an error because it
                                        // falls before 1753; a year of 1850 is logged as a
                                        // suspect-date warning; a year of 1899 or later passes
                                        // without a message.
                                        DateTime date = tableReader.GetDateTime(dateField.Key);
                                        // Dates before 1753 are errors and dates from 1753 through
                                        // 1898 are warnings; both are formatted dd/MM/yyyy in the
                                        // message. These calls always pass true rather than
                                        // reportOnce and never change reportOnce.
                                        if (date.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wp32tr", tableReader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // isSystemTable is true only when a state column exists and its text
                            // is "2"; a null state reads as an empty string and so counts as not
                            // system. It only softens the four emptiness checks from errors to
                            // warnings.
                            bool isSystemTable = fieldNames.Contains("state") && (tableReader["state"].ToString() == "2");

                            // Validate the fields where we are just checking for empty values
                            foreach (var keyFieldIndex in keyFieldIndexes)
                            {
                                // Skip this if we have already reported a read error for this field 
                                if (issueFields.Contains(keyFieldIndex.Value)) continue; // Goto next field

                                // Each case first asks its own rule per row, so the rule switches
                                // take effect even though the list was built regardless of rules.
                                // The cases fall into four groups: emptiness checks for id,
                                // datecreated, datemodified and state; range checks for the
                                // numeric columns; and one code check for w3_type.
                                switch (keyFieldIndex.Value)
                                {
                                    // id is empty when null, or when zero outside a pre-migration
                                    // run. For example, id 0 in a pre-migration run passes, while
                                    // a null id is reported in both kinds of run.
                                    case "id":
                                        // Check if this is a critical rule
                                        if (DoCheckRule(HealthCheckerRuleTypes.VerifyEmptyIsBlank))
                                        {
                                            // The null test comes first, so GetDecimalSafe is only
                                            // called for a non-null id.
                                            if ((tableReader.IsDBNull(keyFieldIndex.Key)) || ((tableReader.GetDecimalSafe(keyFieldIndex.Key) == 0) && !IsPreMigrationHealthCheck))
                                            {
                                                // On a row whose state reads "2" the empty id is a
                                                // warning; on any other row it is an error.
                                                if (isSystemTable)
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, "Field 'wp32tr.id' value is empty but should have a value", "id", "Unique ID", reportOnce);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, "Field 'wp32tr.id' value is empty but should have a value", "id", "Unique ID", reportOnce);
                                                // Clears the flag only after a finding was logged;
                                                // rows that pass leave it as it was.
                                                reportOnce = false;
                                            }
                                        }
                                        break;
                                    // datecreated counts as empty when null or exactly equal to
                                    // VariantBlankDate; any other date, however old, passes here
                                    // and is left to the age check.
                                    case "datecreated":
                                        // Check if this is a critical rule
                                        if (DoCheckRule(HealthCheckerRuleTypes.VerifyEmptyIsBlank))
                                        {
                                            // Because of the null test, GetDateTime is only called
                                            // on a non-null value.
                                            if (tableReader.IsDBNull(keyFieldIndex.Key) || (tableReader.GetDateTime(keyFieldIndex.Key) == VariantBlankDate))
                                            {
                                                // The system-row softening applies here just as for
                                                // id.
                                                if (isSystemTable)
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, "Field 'wp32tr.datecreated' value is empty but should have a value", "id", "Unique ID", reportOnce);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, "Field 'wp32tr.datecreated' value is empty but should have a value", "id", "Unique ID", reportOnce);
                                                reportOnce = false; 
                                            }
                                        }
                                        break;
                                    // datemodified uses the same empty test and the same
                                    // system-row softening as datecreated.
                                    case "datemodified":
                                        // Check if this is a critical rule
                                        if (DoCheckRule(HealthCheckerRuleTypes.VerifyEmptyIsBlank))
                                        {
                                            // Null or VariantBlankDate counts as empty; any other
                                            // value passes.
                                            if (tableReader.IsDBNull(keyFieldIndex.Key) || (tableReader.GetDateTime(keyFieldIndex.Key) == VariantBlankDate))
                                            {
                                                if (isSystemTable)
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, "Field 'wp32tr.datemodified' value is empty but should have a value", "id", "Unique ID", reportOnce);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, "Field 'wp32tr.datemodified' value is empty but should have a value", "id", "Unique ID", reportOnce);
                                                reportOnce = false; 
                                            }
                                        }
                                        break;
                                    // state counts as empty when null or when GetInt16Safe gives
                                    // 0. A null state also makes isSystemTable false, so an empty
                                    // state is logged as an error in that case.
                                    case "state":
                                        // Check if this is a critical rule
                                        if (DoCheckRule(HealthCheckerRuleTypes.VerifyEmptyIsBlank))
                                        {
                                            // The null test guards GetInt16Safe, as in the other
                                            // emptiness checks.
                                            if (tableReader.IsDBNull(keyFieldIndex.Key) || (tableReader.GetInt16Safe(keyFieldIndex.Key) == 0))
                                            {
                                                if (isSystemTable)
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, "Field 'wp32tr.state' value is empty but should have a value", "id", "Unique ID", reportOnce);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, "Field 'wp32tr.state' value is empty but should have a value", "id", "Unique ID", reportOnce);
                                                reportOnce = false; 
                                            }
                                        }
                                        break;
                                    // w3_week is checked against -9 and 99, and unlike most range
                                    // checks these are logged as errors, with the word "allowed"
                                    // in the message. For example, 120 is reported as above 99,
                                    // -12 as below -9, and 0 or null produces nothing.
                                    case "w3_week":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // The bound is parsed from text on every qualifying
                                                // row; the same text "-9" is passed separately to
                                                // the message, so a changed limit needs both edits
                                                // for the report to match the test.
                                                decimal minValue = Decimal.Parse("-9");
                                                // A zero value is passed over before the comparison.
                                                // The decision itself is made by FieldValueIsLess on
                                                // the column; the decimal read above only feeds the
                                                // zero test and the message.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    // Errors, not warnings, for the
                                                    // w3_week/w3_month/w3_period group.
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_week' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-9"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // The maximum 99 is parsed here and repeated as the
                                                // literal "99" in the message below.
                                                decimal maxValue = Decimal.Parse("99");
                                                // Runs independently of the minimum block, so a
                                                // value can trip at most one of the two bounds but
                                                // both rules are evaluated.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_week' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "99"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // The break ends this field's checks; the next field in
                                        // keyFieldIndexes is taken up by the loop.
                                        break;
                                    // w3_month uses the same -9 to 99 error range. For example, 13
                                    // passes, 100 is above the maximum and -10 is below the
                                    // minimum.
                                    case "w3_month":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // The minimum bound for w3_month is parsed for each
                                                // qualifying row, like every other bound in this
                                                // switch.
                                                decimal minValue = Decimal.Parse("-9");
                                                // Zero skips the comparison; a null value never
                                                // reaches here because of the IsDBNull test above.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_month' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-9"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // w3_month's upper bound.
                                                decimal maxValue = Decimal.Parse("99");
                                                // FieldValueIsGreater decides; the decimal read is
                                                // only used for the zero test and the message text.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_month' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "99"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_period shares the -9 to 99 error range; for example, 52
                                    // passes and 150 is reported as above 99.
                                    case "w3_period":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // w3_period's lower bound, -9.
                                                decimal minValue = Decimal.Parse("-9");
                                                // The minimum test for w3_period, skipped for zero.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_period' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-9"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // w3_period's upper bound, 99.
                                                decimal maxValue = Decimal.Parse("99");
                                                // The maximum test for w3_period, skipped for zero.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableError("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_period' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "99"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_type is the one code field: a non-null value other than
                                    // exactly "W" draws a warning, so "w" or "W " (with a trailing
                                    // space) would be reported if GetStringSafe returns the text
                                    // as stored. A null value is never reported here.
                                    case "w3_type":
                                        // Check if the key has a valid code entry
                                        if (DoCheckRule(HealthCheckerRuleTypes.VerifyCodeFieldValue))
                                        {
                                            // Check if the value is empty 
                                            if (! tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value exists
                                                string value = tableReader.GetStringSafe(keyFieldIndex.Key);
                                                // The comparison is ordinal and case-sensitive, as
                                                // C# string equality is.
                                                if (value != "W")
                                                {
                                                    // ToKeyDisplayText shapes the offending value for
                                                    // display; the list of recognized codes is written
                                                    // into the message text by hand.
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, "Unrecognized code " + "'" + value.ToKeyDisplayText() + "' in field 'wp32tr." + keyFieldIndex.Value + "'. Recognized codes are " + "'W'", "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_grtax is held to -99999999999 and 999999999999, logged as
                                    // warnings with the word "expected". For example,
                                    // 1000000000000 is above the maximum, -100000000000 is below
                                    // the minimum, and 5 passes both.
                                    case "w3_grtax":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // The lower bound has eleven nines; the upper bound
                                                // below has twelve.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // Skips zero, then lets FieldValueIsLess compare the
                                                // column with the parsed bound.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_grtax' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // w3_grtax's upper bound; the same text is repeated
                                                // in the warning.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // Evaluated regardless of the minimum result; both
                                                // checks are guarded by separate rules.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_grtax' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_stlnded uses the wide warning range; for example,
                                    // 2500000000000 draws a maximum warning.
                                    case "w3_stlnded":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_stlnded.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // Zero skips the lower-bound comparison.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_stlnded' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_stlnded.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // Zero skips the upper-bound comparison as well.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_stlnded' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_txcrpd uses the wide warning range; for example,
                                    // -123456789012 is below -99999999999.
                                    case "w3_txcrpd":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_txcrpd.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_txcrpd.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_txcrpd' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_txcrpd.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_txcrpd.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_txcrpd' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_nttax uses the wide warning range; for example,
                                    // 999999999999 itself passes, since only a greater value is
                                    // reported.
                                    case "w3_nttax":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_nttax.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_nttax.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_nttax' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_nttax.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_nttax.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_nttax' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_grnic uses the wide warning range; for example,
                                    // -99999999999 itself passes, since only a smaller value is
                                    // reported.
                                    case "w3_grnic":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_grnic.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_grnic.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_grnic' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_grnic.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_grnic.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_grnic' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_ssprec uses the wide range, unlike w3_ssprecp, which is
                                    // capped at 99999.
                                    case "w3_ssprec":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_ssprec.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_ssprec.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_ssprec' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_ssprec.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_ssprec.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_ssprec' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_smprec uses the wide warning range; for example,
                                    // 7000000000000 draws a maximum warning.
                                    case "w3_smprec":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_smprec.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_smprec.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smprec' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_smprec.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_smprec.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smprec' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_spprec uses the wide warning range; for example,
                                    // -250000000000 draws a minimum warning.
                                    case "w3_spprec":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_spprec.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_spprec.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spprec' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_spprec.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_spprec.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spprec' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_saprec uses the wide warning range; a null value skips
                                    // both blocks through IsDBNull.
                                    case "w3_saprec":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_saprec.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_saprec.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_saprec' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_saprec.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_saprec.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_saprec' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_nichol uses the wide warning range; for example,
                                    // 1500000000000 is reported as above 999999999999.
                                    case "w3_nichol":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_nichol.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_nichol.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_nichol' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_nichol.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_nichol.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_nichol' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_nicded uses the wide warning range; for example,
                                    // -300000000000 is reported as below -99999999999.
                                    case "w3_nicded":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_nicded.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_nicded.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_nicded' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_nicded.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_nicded.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_nicded' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_netnic uses the wide warning range; an ordinary value
                                    // such as 42.50 passes both checks.
                                    case "w3_netnic":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_netnic.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_netnic.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_netnic' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_netnic.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_netnic.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_netnic' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_amount uses the wide warning range; for example,
                                    // 3000000000000 draws a maximum warning and 0 draws nothing.
                                    case "w3_amount":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_amount.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_amount.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_amount' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_amount.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_amount.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_amount' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_ssppd uses the wide warning range; for example,
                                    // -400000000000 draws a minimum warning.
                                    case "w3_ssppd":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_ssppd.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_ssppd.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_ssppd' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_ssppd.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_ssppd.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_ssppd' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_smppd uses the wide warning range; for example,
                                    // 1000000000001 is just over the maximum.
                                    case "w3_smppd":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_smppd.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_smppd.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smppd' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_smppd.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_smppd.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smppd' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_spppd uses the wide warning range; for example,
                                    // -99999999999.5 is just under the minimum.
                                    case "w3_spppd":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_spppd.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_spppd.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spppd' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_spppd.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_spppd.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spppd' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_sappd uses the wide warning range; if its numeric read
                                    // failed earlier in the row, this case is skipped entirely.
                                    case "w3_sappd":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_sappd.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_sappd.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_sappd' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_sappd.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_sappd.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_sappd' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_smpcomp uses the wide warning range; for example,
                                    // 8000000000000 draws a maximum warning.
                                    case "w3_smpcomp":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_smpcomp.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_smpcomp.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smpcomp' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_smpcomp.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_smpcomp.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smpcomp' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_sppcomp uses the wide warning range; for example,
                                    // -600000000000 draws a minimum warning.
                                    case "w3_sppcomp":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_sppcomp.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_sppcomp.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_sppcomp' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_sppcomp.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_sppcomp.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_sppcomp' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_sapcomp uses the wide warning range; a value of 0 is
                                    // skipped by both checks.
                                    case "w3_sapcomp":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_sapcomp.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_sapcomp.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_sapcomp' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_sapcomp.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_sapcomp.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_sapcomp' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_ssprecp has a narrow range of -9999 to 99999. For
                                    // example, 100000 draws a maximum warning, -10000 draws a
                                    // minimum warning, and 250 passes.
                                    case "w3_ssprecp":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // This bound differs from the wide group, so copying
                                                // a neighbouring case here would change the result.
                                                decimal minValue = Decimal.Parse("-9999");
                                                // The minimum test for w3_ssprecp.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_ssprecp' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-9999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // The upper bound is 99999; the message below
                                                // repeats the same text.
                                                decimal maxValue = Decimal.Parse("99999");
                                                // The maximum test for w3_ssprecp.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_ssprecp' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "99999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_smprerp is held to -99999 and 999999. For example,
                                    // 1000000 draws a maximum warning and -100000 draws a minimum
                                    // warning.
                                    case "w3_smprerp":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for the four columns in the -99999 to
                                                // 999999 group.
                                                decimal minValue = Decimal.Parse("-99999");
                                                // The minimum test for w3_smprerp.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smprerp' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_smprerp.
                                                decimal maxValue = Decimal.Parse("999999");
                                                // The maximum test for w3_smprerp.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smprerp' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_smpcmrp has the same -99999 to 999999 range; for example,
                                    // 999999 itself passes.
                                    case "w3_smpcmrp":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_smpcmrp.
                                                decimal minValue = Decimal.Parse("-99999");
                                                // The minimum test for w3_smpcmrp.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smpcmrp' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_smpcmrp.
                                                decimal maxValue = Decimal.Parse("999999");
                                                // The maximum test for w3_smpcmrp.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smpcmrp' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_smpresp has the same -99999 to 999999 range; for example,
                                    // -99999 itself passes.
                                    case "w3_smpresp":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_smpresp.
                                                decimal minValue = Decimal.Parse("-99999");
                                                // The minimum test for w3_smpresp.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smpresp' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_smpresp.
                                                decimal maxValue = Decimal.Parse("999999");
                                                // The maximum test for w3_smpresp.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smpresp' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_smpcmsp has the same -99999 to 999999 range; for example,
                                    // 1200000 draws a maximum warning.
                                    case "w3_smpcmsp":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_smpcmsp.
                                                decimal minValue = Decimal.Parse("-99999");
                                                // The minimum test for w3_smpcmsp.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smpcmsp' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_smpcmsp.
                                                decimal maxValue = Decimal.Parse("999999");
                                                // The maximum test for w3_smpcmsp.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_smpcmsp' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_aspppd goes back to the wide warning range; for example,
                                    // 2000000000000 draws a maximum warning.
                                    case "w3_aspppd":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_aspppd.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_aspppd.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_aspppd' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_aspppd.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_aspppd.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_aspppd' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_aspprec uses the wide warning range; for example,
                                    // -110000000000 draws a minimum warning.
                                    case "w3_aspprec":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_aspprec.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_aspprec.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_aspprec' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_aspprec.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_aspprec.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_aspprec' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_asppcom uses the wide warning range; a null value
                                    // produces no message.
                                    case "w3_asppcom":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_asppcom.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_asppcom.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_asppcom' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_asppcom.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_asppcom.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_asppcom' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_erni uses the wide warning range; for example,
                                    // 4500000000000 draws a maximum warning.
                                    case "w3_erni":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_erni.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_erni.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_erni' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_erni.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_erni.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_erni' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_eeni uses the wide warning range; for example,
                                    // -700000000000 draws a minimum warning.
                                    case "w3_eeni":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_eeni.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_eeni.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_eeni' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_eeni.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_eeni.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_eeni' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_lvearn uses the wide warning range; a value such as
                                    // 1250.75 passes both checks.
                                    case "w3_lvearn":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_lvearn.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_lvearn.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_lvearn' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_lvearn.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_lvearn.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_lvearn' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_lvrate is held to -9999 and 99999, like w3_ssprecp. For
                                    // example, 123456 draws a maximum warning, and 12.5 passes.
                                    case "w3_lvrate":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Narrow lower bound, -9999.
                                                decimal minValue = Decimal.Parse("-9999");
                                                // The minimum test for w3_lvrate.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_lvrate' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-9999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Narrow upper bound, 99999.
                                                decimal maxValue = Decimal.Parse("99999");
                                                // The maximum test for w3_lvrate.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_lvrate' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "99999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_lvalw uses the wide warning range; for example,
                                    // 1100000000000 draws a maximum warning.
                                    case "w3_lvalw":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_lvalw.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_lvalw.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_lvalw' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_lvalw.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_lvalw.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_lvalw' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_pglnded uses the wide warning range; for example,
                                    // -990000000000 draws a minimum warning.
                                    case "w3_pglnded":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_pglnded.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_pglnded.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_pglnded' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_pglnded.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_pglnded.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_pglnded' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_spbppd uses the wide warning range; each finding here
                                    // shares the single reportOnce flag with the whole scan.
                                    case "w3_spbppd":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_spbppd.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_spbppd.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbppd' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_spbppd.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_spbppd.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbppd' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_spbprec uses the wide warning range; for example,
                                    // 6000000000000 draws a maximum warning.
                                    case "w3_spbprec":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_spbprec.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_spbprec.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbprec' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_spbprec.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_spbprec.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbprec' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_spbpcom uses the wide warning range; for example,
                                    // -150000000000 draws a minimum warning.
                                    case "w3_spbpcom":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_spbpcom.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_spbpcom.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbpcom' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_spbpcom.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_spbpcom.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbpcom' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_offerni uses the wide warning range; a zero value passes
                                    // both checks untested.
                                    case "w3_offerni":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_offerni.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_offerni.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_offerni' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_offerni.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_offerni.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_offerni' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_c1ani uses the wide warning range; for example,
                                    // 9000000000000 draws a maximum warning.
                                    case "w3_c1ani":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_c1ani.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_c1ani.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_c1ani' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_c1ani.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_c1ani.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_c1ani' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_snlppd uses the wide warning range; for example,
                                    // -800000000000 draws a minimum warning.
                                    case "w3_snlppd":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_snlppd.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_snlppd.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_snlppd' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_snlppd.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_snlppd.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_snlppd' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_snlprec uses the wide warning range; for example,
                                    // 1000000000000.01 is over the maximum.
                                    case "w3_snlprec":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_snlprec.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_snlprec.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_snlprec' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_snlprec.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_snlprec.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_snlprec' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_snlpcom uses the wide warning range; for example,
                                    // -100000000000 draws a minimum warning.
                                    case "w3_snlpcom":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_snlpcom.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_snlpcom.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_snlpcom' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_snlpcom.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_snlpcom.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_snlpcom' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_spbpnip uses the wide warning range; for example,
                                    // 3300000000000 draws a maximum warning.
                                    case "w3_spbpnip":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_spbpnip.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_spbpnip.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbpnip' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_spbpnip.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_spbpnip.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbpnip' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_spbpnir uses the wide warning range; for example,
                                    // -200000000000 draws a minimum warning.
                                    case "w3_spbpnir":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_spbpnir.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_spbpnir.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbpnir' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_spbpnir.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_spbpnir.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbpnir' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        break;
                                    // w3_spbpnic is the last range check; like the others in the
                                    // wide group it warns outside -99999999999 to 999999999999 and
                                    // ignores zero and null.
                                    case "w3_spbpnic":
                                        // Check minimum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueBelowMinimum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Lower bound for w3_spbpnic.
                                                decimal minValue = Decimal.Parse("-99999999999");
                                                // The minimum test for w3_spbpnic.
                                                if ((value != 0) && (tableReader.FieldValueIsLess(keyFieldIndex.Key, minValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbpnic' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Check maximum decimal value
                                        if (DoCheckRule(HealthCheckerRuleTypes.WarnIfValueExceedsMaximum))
                                        {
                                            // Check if the value is empty 
                                            if (!tableReader.IsDBNull(keyFieldIndex.Key))
                                            {
                                                // Check if the value is in the range defined  
                                                decimal value = tableReader.GetDecimalSafe(keyFieldIndex.Key);
                                                // Upper bound for w3_spbpnic.
                                                decimal maxValue = Decimal.Parse("999999999999");
                                                // The maximum test for w3_spbpnic.
                                                if ((value != 0) && (tableReader.FieldValueIsGreater(keyFieldIndex.Key, maxValue)))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("wp32tr", tableReader, string.Format("Field 'wp32tr.w3_spbpnic' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999999"), "id", "Unique ID", reportOnce);
                                                    reportOnce = false;
                                                }
                                            }
                                        }
                                        // Last case; a field in keyFieldIndexes with no matching
                                        // case falls out of the switch with no check.
                                        break;
                                }
                            }
                        }

                        // Closing the reader ends the scan query before the duplicate query opens
                        // its own reader.
                        tableReader.Close();
                        // Clearing the local after Close keeps the same name free for the
                        // duplicate stage's separate reader.
                        tableReader = null;
                    }
                    // Pairs with the LogStartTime above, with the same key string; it runs even
                    // when the reader could not be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wp32tr,Summary,Invalid values");
                }

                // The duplicate stage depends only on its own rule and is independent of whether
                // the row scan ran or was cancelled.
                if (DoCheckRule(HealthCheckerRuleTypes.PrimaryKeyWithDuplicatesNotAllowed))
                {
                    // Timing for the duplicate stage starts even when the checks below are then
                    // skipped, so a start/end pair is logged either way.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wp32tr,Summary,Duplicates");

                    // Skipped when the user has cancelled, during a pre-migration run, or when
                    // there is no id column to group on.
                    if (! HealthCheckerFeedback.Result.ProcessCancelled && ! IsPreMigrationHealthCheck &&  fieldNames.Contains("id"))
                    {
                        // Announces the duplicate search within the same phase.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Check the primary key for duplicates
                        OleDbDataReader tableReader = Database.GetDataReader("SELECT id, count(*) FROM wp32tr GROUP BY id HAVING count(*) > 1", "wp32tr");
                        // A null reader skips the duplicate report; LogEndTime still runs.
                        if (tableReader != null)
                        {
                            // count is used only to choose the flag for each message; it restarts
                            // every 100000 rows.
                            var count = 0;

                            // This loop does not test the cancel flag, so it reads every duplicate
                            // group once it has started.
                            while (tableReader.Read())
                            {
                                // Each returned row is one id value that occurs more than once;
                                // GetExpression supplies that value for the message. The last
                                // argument is true for the first group and for each 100001st one
                                // after a reset, and false otherwise.
                                HealthCheckerFeedback.LogTableError("wp32tr", tableReader, "Duplicate values " + "'" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);

                                // After 100000 groups the counter resets to 0, so the next message
                                // is passed true again.
                                if (++count == 100000) count = 0;

                            }

                            // Closing the reader ends the duplicate query before the phase is
                            // closed.
                            tableReader.Close();
                            tableReader = null;
                        }
                    }
                    // Pairs with the LogStartTime at the start of this stage.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wp32tr,Summary,Duplicates");
                }
            }

            // Reached on every path, including a missing table, so each LogPhaseStart above is
            // matched by exactly one LogPhaseEnd.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
