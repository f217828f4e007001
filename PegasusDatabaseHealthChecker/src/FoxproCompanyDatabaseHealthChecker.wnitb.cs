using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using DHCST = Pegasus.Opera3SE.DatabaseHealthChecker.Settings;
using DHCI = Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Checks the tables of a Foxpro company database, one method per table, and reports every
    /// finding through HealthCheckerFeedback; each check is switched on or off through DoCheckRule.
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region [ NI Tables ]

        /// <summary>
        /// Checks wnitb in two passes: a record-by-record scan for unreadable values, old dates,
        /// blanks and out-of-range numbers, then a grouped query for repeated id values. Each field
        /// is looked up by name first, so a column missing from this database is left out instead
        /// of making the checks fail.
        /// </summary>
        private void ValidateTable_wnitb()
        {
            // initialise the start of the phase
            HealthCheckerFeedback.LogPhaseStart("Table wnitb", "wnitb", "NI Tables");

            // When the table is absent nothing is checked, but the phase start above and the phase
            // end at the bottom are still logged, so the phase always appears in the feedback.
            if (Database.DoesTableExist("wnitb"))
            {
                // Contains on this array uses the default string comparison, which is
                // case-sensitive, so each name tested below has to match the stored field name
                // exactly.
                string[] tableFieldNames = Database.GetAllFieldNames("wnitb", "");
                // Blank-read fields are kept as plain names because they are read through the
                // reader's name indexer. That indexer needs no ordinal, so these names carry none
                // of the plus-one shift that the other two lists hold.
                List<string> fieldsToCheckForNullBlanks = new List<string>();
                // Date fields go into this list only when DateTooOld is on. With that rule off the
                // list stays empty, and the per-record date loop does nothing.
                List<KeyValuePair<int, string>> fieldsToCheckForDateProblems = new List<KeyValuePair<int, string>>();
                // This list is filled whatever the rule settings are, so the count test before the
                // scan passes whenever wnitb has any of these columns. Every record is then read
                // even when all the value rules are switched off, and only the work inside each
                // case is skipped.
                List<KeyValuePair<int, string>> fieldsToCheckForInvalidValues = new List<KeyValuePair<int, string>>();

                // determine null blank fields to check
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("id")) fieldsToCheckForNullBlanks.Add("id");
                // This list only decides which values are read inside the try block below; a value
                // that fails to read there is logged and kept out of the value checks for that
                // record. Whether id, the dates or state are blank is judged later in the switch,
                // under a different rule.
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_number")) fieldsToCheckForNullBlanks.Add("wt_number");
                // Each line asks DoCheckRule again with the same rule. As long as its answer does
                // not change between calls, the list holds either every listed name that exists in
                // the table or none of them.
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_weekly")) fieldsToCheckForNullBlanks.Add("wt_weekly");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_monthly")) fieldsToCheckForNullBlanks.Add("wt_monthly");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_annual")) fieldsToCheckForNullBlanks.Add("wt_annual");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_aer")) fieldsToCheckForNullBlanks.Add("wt_aer");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_ber")) fieldsToCheckForNullBlanks.Add("wt_ber");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_cer")) fieldsToCheckForNullBlanks.Add("wt_cer");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_der")) fieldsToCheckForNullBlanks.Add("wt_der");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_eer")) fieldsToCheckForNullBlanks.Add("wt_eer");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_fer")) fieldsToCheckForNullBlanks.Add("wt_fer");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_ger")) fieldsToCheckForNullBlanks.Add("wt_ger");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_ser")) fieldsToCheckForNullBlanks.Add("wt_ser");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_aee")) fieldsToCheckForNullBlanks.Add("wt_aee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_bee")) fieldsToCheckForNullBlanks.Add("wt_bee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_cee")) fieldsToCheckForNullBlanks.Add("wt_cee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_dee")) fieldsToCheckForNullBlanks.Add("wt_dee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_eee")) fieldsToCheckForNullBlanks.Add("wt_eee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_fee")) fieldsToCheckForNullBlanks.Add("wt_fee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_gee")) fieldsToCheckForNullBlanks.Add("wt_gee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_see")) fieldsToCheckForNullBlanks.Add("wt_see");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_jer")) fieldsToCheckForNullBlanks.Add("wt_jer");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_jee")) fieldsToCheckForNullBlanks.Add("wt_jee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_ler")) fieldsToCheckForNullBlanks.Add("wt_ler");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_lee")) fieldsToCheckForNullBlanks.Add("wt_lee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_zer")) fieldsToCheckForNullBlanks.Add("wt_zer");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_zee")) fieldsToCheckForNullBlanks.Add("wt_zee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_her")) fieldsToCheckForNullBlanks.Add("wt_her");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_hee")) fieldsToCheckForNullBlanks.Add("wt_hee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_ier")) fieldsToCheckForNullBlanks.Add("wt_ier");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_iee")) fieldsToCheckForNullBlanks.Add("wt_iee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_mer")) fieldsToCheckForNullBlanks.Add("wt_mer");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_mee")) fieldsToCheckForNullBlanks.Add("wt_mee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_ver")) fieldsToCheckForNullBlanks.Add("wt_ver");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_vee")) fieldsToCheckForNullBlanks.Add("wt_vee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_ner")) fieldsToCheckForNullBlanks.Add("wt_ner");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_nee")) fieldsToCheckForNullBlanks.Add("wt_nee");
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_ker")) fieldsToCheckForNullBlanks.Add("wt_ker");
                // The blank-read list has 39 candidates: id, wt_number and the 37 names from
                // wt_weekly to wt_kee. That count sets how many records pass between batch
                // messages.
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.EmptyFields) && tableFieldNames.Contains("wt_kee")) fieldsToCheckForNullBlanks.Add("wt_kee");
                // determine date fields to scan for problem dates
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.DateTooOld) && tableFieldNames.Contains("datecreated")) fieldsToCheckForDateProblems.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // Each date field is paired with its reader ordinal, which is its index in
                // tableFieldNames plus one, because the query below puts recno in column 0; a
                // field at index 3 in the name list is read from column 4. Every ordinal-based
                // read in the scan relies on GetAllFieldNames listing the columns in the same
                // order that SELECT * returns them.
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.DateTooOld) && tableFieldNames.Contains("datemodified")) fieldsToCheckForDateProblems.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // fields to check for invalid/unexpected values - no point in checking field values if it has null values or already problem dates

                // determine invalid values to check
                if (tableFieldNames.Contains("id")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
                // Unlike the two lists above, entries here are added whatever the rule settings
                // are; each case in the switch checks its own rule for every record, so turning a
                // rule off only skips the work inside the loop.
                if (tableFieldNames.Contains("datecreated")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // datecreated, datemodified and state have no entry in the blank-read list. No
                // read failure ever puts them in fieldsWithProblems, so their switch cases run on
                // every record in which the column exists.
                if (tableFieldNames.Contains("datemodified")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFieldNames.Contains("state")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));
                // The order of this list is the order in which the switch visits fields on each
                // record. Alerts for one record come out as id, the two dates, state, then the wt_
                // fields in the order below. The first of them to fire in the whole scan is the
                // one that can carry the link to disable its rule.
                if (tableFieldNames.Contains("wt_number")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_number") + 1, "wt_number"));
                if (tableFieldNames.Contains("wt_weekly")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_weekly") + 1, "wt_weekly"));
                if (tableFieldNames.Contains("wt_monthly")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_monthly") + 1, "wt_monthly"));
                if (tableFieldNames.Contains("wt_annual")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_annual") + 1, "wt_annual"));
                if (tableFieldNames.Contains("wt_aer")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_aer") + 1, "wt_aer"));
                if (tableFieldNames.Contains("wt_ber")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_ber") + 1, "wt_ber"));
                if (tableFieldNames.Contains("wt_cer")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_cer") + 1, "wt_cer"));
                if (tableFieldNames.Contains("wt_der")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_der") + 1, "wt_der"));
                if (tableFieldNames.Contains("wt_eer")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_eer") + 1, "wt_eer"));
                if (tableFieldNames.Contains("wt_fer")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_fer") + 1, "wt_fer"));
                if (tableFieldNames.Contains("wt_ger")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_ger") + 1, "wt_ger"));
                if (tableFieldNames.Contains("wt_ser")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_ser") + 1, "wt_ser"));
                if (tableFieldNames.Contains("wt_aee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_aee") + 1, "wt_aee"));
                if (tableFieldNames.Contains("wt_bee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_bee") + 1, "wt_bee"));
                if (tableFieldNames.Contains("wt_cee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_cee") + 1, "wt_cee"));
                if (tableFieldNames.Contains("wt_dee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_dee") + 1, "wt_dee"));
                if (tableFieldNames.Contains("wt_eee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_eee") + 1, "wt_eee"));
                if (tableFieldNames.Contains("wt_fee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_fee") + 1, "wt_fee"));
                if (tableFieldNames.Contains("wt_gee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_gee") + 1, "wt_gee"));
                if (tableFieldNames.Contains("wt_see")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_see") + 1, "wt_see"));
                if (tableFieldNames.Contains("wt_jer")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_jer") + 1, "wt_jer"));
                if (tableFieldNames.Contains("wt_jee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_jee") + 1, "wt_jee"));
                if (tableFieldNames.Contains("wt_ler")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_ler") + 1, "wt_ler"));
                if (tableFieldNames.Contains("wt_lee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_lee") + 1, "wt_lee"));
                if (tableFieldNames.Contains("wt_zer")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_zer") + 1, "wt_zer"));
                if (tableFieldNames.Contains("wt_zee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_zee") + 1, "wt_zee"));
                if (tableFieldNames.Contains("wt_her")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_her") + 1, "wt_her"));
                if (tableFieldNames.Contains("wt_hee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_hee") + 1, "wt_hee"));
                if (tableFieldNames.Contains("wt_ier")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_ier") + 1, "wt_ier"));
                if (tableFieldNames.Contains("wt_iee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_iee") + 1, "wt_iee"));
                if (tableFieldNames.Contains("wt_mer")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_mer") + 1, "wt_mer"));
                if (tableFieldNames.Contains("wt_mee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_mee") + 1, "wt_mee"));
                if (tableFieldNames.Contains("wt_ver")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_ver") + 1, "wt_ver"));
                if (tableFieldNames.Contains("wt_vee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_vee") + 1, "wt_vee"));
                if (tableFieldNames.Contains("wt_ner")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_ner") + 1, "wt_ner"));
                if (tableFieldNames.Contains("wt_nee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_nee") + 1, "wt_nee"));
                if (tableFieldNames.Contains("wt_ker")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_ker") + 1, "wt_ker"));
                // Every name added to this list needs a case label in the switch spelt exactly the
                // same way. The switch has no default, so a name without a matching case is
                // visited on every record and checked for nothing.
                if (tableFieldNames.Contains("wt_kee")) fieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("wt_kee") + 1, "wt_kee"));
                // see if there are any fields to check
                if (fieldsToCheckForNullBlanks.Count > 0 || fieldsToCheckForDateProblems.Count > 0 || fieldsToCheckForInvalidValues.Count > 0)
                {
                    // This message is logged once for the whole scan. The batch messages after it
                    // come from the counter inside the blank-field loop, so they appear only when
                    // that loop has names to read.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // start of section timing
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wnitb,Summary,Invalid values");
                    // RecNo() adds the record number as the first column, named recno, and that
                    // one-column shift is why every ordinal collected above is the array index
                    // plus one.
                    using (OleDbDataReader oleReader = Database.GetDataReader(string.Concat("SELECT RecNo() as recno, * FROM wnitb"), "wnitb", ""))
                    {
                        // A null reader skips the whole scan without an alert, while the end time
                        // below is still logged.
                        if (oleReader != null)
                        {
                            // recordCounter and process100000BatchCounter only drive progress
                            // messages: when recordCounter reaches 100000 it goes back to 0 and
                            // the batch number goes up by one, so batches are reported as 1, 2, 3
                            // and so on.
                            int recordCounter = 0;
                            // This flag starts true once for the whole table scan and is cleared
                            // by the first alert that passes it, so only that first alert carries
                            // the link to disable its rule; the date alerts pass true instead and
                            // always carry it.
                            bool ShowLinkToDisableRuleInAlert = true;
                            // process100000BatchCounter is raised before it is formatted, so the
                            // first message reads batch 1. The counter it pairs with goes up once
                            // per name read in the blank-field loop, not once per record. With all
                            // 39 names in that list, 2564 records give 99996 reads, so the first
                            // batch message comes part way through record 2565 and the count
                            // resets in the middle of that record. When EmptyFields is off, that
                            // list is empty, the counter never moves and no batch message is
                            // logged however many records there are.
                            int process100000BatchCounter = 0;
                            // valueToCheck is declared once outside the record loop and is only
                            // ever overwritten. Nothing after the read looks at it, so its last
                            // value carries no meaning.
                            string valueToCheck = string.Empty;

                            // Cancellation is tested before each Read, so a cancel takes effect
                            // only after the current record has been through all of its checks,
                            // never part way through one.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && oleReader.Read())
                            {
                                // Created afresh for every record, so a read failure on one record
                                // never suppresses the value checks on the next.
                                List<string> fieldsWithProblems = new List<string>();

                                // scan all fields with potential null/blank problems
                                foreach (string fieldToCheck in fieldsToCheckForNullBlanks)
                                {
                                    // The try wraps one field read at a time. A failure on one
                                    // field is logged, and the loop goes on to the next field of
                                    // the same record instead of abandoning the record.
                                    try
                                    {
                                        // The value itself is not used afterwards; reading it is
                                        // what surfaces a conversion failure from the provider for
                                        // this field.
                                        valueToCheck = oleReader[fieldToCheck].ToString();
                                    }
                                    catch (InvalidOperationException ioe)
                                    {
                                        // The test matches the provider's message text, so only
                                        // that exact wording gets the "too large for the field"
                                        // explanation; any other wording of the same failure falls
                                        // to the generic message, with the provider's text
                                        // appended.
                                        if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("wnitb", oleReader, "Cannot read value from 'wnitb." + fieldToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", ShowLinkToDisableRuleInAlert);
                                        else
                                            HealthCheckerFeedback.LogTableError("wnitb", oleReader, "Cannot read value from 'wnitb." + fieldToCheck + "'. Reason: " + ioe.Message + ".", "id", "Id", ShowLinkToDisableRuleInAlert);
                                        // Recording the field makes the switch below skip it for
                                        // this record, so an unreadable value gets one alert for
                                        // the read failure and no second alert from a blank or
                                        // range check.
                                        fieldsWithProblems.Add(fieldToCheck);
                                        // From here on in this scan, alerts no longer carry the
                                        // link to disable the rule.
                                        ShowLinkToDisableRuleInAlert = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other exception is logged with its own message text
                                        // and the scan carries on with the next field in the list.
                                        HealthCheckerFeedback.LogTableError("wnitb", oleReader, "Cannot read value from 'wnitb." + fieldToCheck + "'. Reason: " + ex.Message + ".", "id", "Id", ShowLinkToDisableRuleInAlert);
                                        // Unlike the InvalidOperationException branch, this branch
                                        // does not add the field to fieldsWithProblems. The blank
                                        // and range checks in the switch therefore still run for
                                        // that field on the same record, after the read here has
                                        // already failed once.
                                        ShowLinkToDisableRuleInAlert = false;
                                    }

                                    // update the record counter
                                    if (++recordCounter == 100000)
                                    {
                                        // log a message on the messages tab to say current status
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++process100000BatchCounter));
                                        // reset the record counter because we have logged feedback
                                        recordCounter = 0;
                                    }
                                }
                                // scan all potential date fields for odd dates
                                foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheckForDateProblems)
                                {
                                    // check the file's date value
                                    if (!oleReader.IsDBNull(fieldToCheck.Key) && oleReader.GetDateTime(fieldToCheck.Key).Year < 1899)
                                    {
                                        // possible date invalid
                                        DateTime dateToCheck = oleReader.GetDateTime(fieldToCheck.Key);
                                        // Only years below 1899 reach this block, and the null
                                        // test in the condition above runs first, so GetDateTime
                                        // is never called on a null. Years below 1753 are errors
                                        // and 1753 to 1898 are warnings: a year of 1752 is an
                                        // error, 1850 is a warning and 1899 passes without a
                                        // message.
                                        if (dateToCheck.Year < 1753)
                                            // definite date problem
                                            HealthCheckerFeedback.LogTableError("wnitb", oleReader, "Invalid date '" + dateToCheck.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            // possible date problem
                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, "Suspect date '" + dateToCheck.ToString("dd/MM/yyyy") + "' in field '" + fieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                                // scan all potential fields for expected/unexpected values
                                bool isDeletedRecord = tableFieldNames.Contains("state") ? (oleReader["state"].ToString() == "2") : false;

                                // scan all fields with validation checks
                                foreach (KeyValuePair<int, string> fieldToCheck in fieldsToCheckForInvalidValues)
                                {
                                    // if field has no errors above, they passed their validation check
                                    if (!fieldsWithProblems.Contains(fieldToCheck.Value))
                                    {
                                        // For the blank checks on id, the two dates and state,
                                        // severity follows isDeletedRecord, which is true only
                                        // when a state column exists and its text reads "2"; those
                                        // records log warnings and all others log errors. The wt_
                                        // range checks have a fixed severity and ignore it.
                                        switch (fieldToCheck.Value)
                                        {
                                            #region [ wnitb.id ]

                                            // id reaches this case only when its blank read
                                            // succeeded or EmptyFields was off. A failed read puts
                                            // it in fieldsWithProblems, and this case is then
                                            // skipped for that record.
                                            case "id":
                                                // FieldShouldNotContainABlankValue is a separate
                                                // rule from EmptyFields, which only governs which
                                                // values are read in the try block. Either rule can
                                                // be on without the other, and turning EmptyFields
                                                // off does not stop this test.
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldShouldNotContainABlankValue))
                                                {
                                                    // A null id is always empty, but a zero id counts as
                                                    // empty only when this is not a pre-migration check,
                                                    // so a zero id passes during pre-migration and is
                                                    // flagged afterwards. IsDBNull is tested first so
                                                    // GetDecimalSafe is only reached for a non-null
                                                    // value.
                                                    if (oleReader.IsDBNull(fieldToCheck.Key) || ((oleReader.GetDecimalSafe(fieldToCheck.Key) == decimal.Zero) && !IsPreMigrationHealthCheck))
                                                    {
                                                        // depending on the deleted state of the record log as warning or error
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, "Field 'wnitb.id' value is empty but should have a value", "id", "Id", ShowLinkToDisableRuleInAlert);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wnitb", oleReader, "Field 'wnitb.id' value is empty but should have a value", "id", "Id", ShowLinkToDisableRuleInAlert);
                                                        // Clearing the flag after each alert, here and in
                                                        // every case below, keeps the link on only the first
                                                        // alert of the whole scan.
                                                        ShowLinkToDisableRuleInAlert = false;
                                                    }
                                                }
                                                // Every case ends in break because C# does not let
                                                // one non-empty case fall through into the next. A
                                                // new case added without one will not compile.
                                                break;

                                            #endregion
                                            #region [ wnitb.datecreated ]

                                            case "datecreated":
                                                // The blank test for this field runs under
                                                // FieldShouldNotContainABlankValue, while the age
                                                // test in the date loop runs under DateTooOld.
                                                // Turning one rule off leaves the other in place,
                                                // and neither test skips the other.
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldShouldNotContainABlankValue))
                                                {
                                                    // Null is tested first so GetDateTime is never
                                                    // called on a null; a value equal to
                                                    // VariantBlankDate counts as empty just like a null,
                                                    // and unlike the zero test for id this applies in
                                                    // pre-migration checks too.
                                                    if (oleReader.IsDBNull(fieldToCheck.Key) || oleReader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                    {
                                                        // depending on the deleted state of the record log as warning or error
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, "Field 'wnitb.datecreated' value is empty but should have a value", "id", "Id", ShowLinkToDisableRuleInAlert);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wnitb", oleReader, "Field 'wnitb.datecreated' value is empty but should have a value", "id", "Id", ShowLinkToDisableRuleInAlert);
                                                        ShowLinkToDisableRuleInAlert = false;
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.datemodified ]

                                            // The age checks in the date loop always pass true for
                                            // the link, but this blank alert passes the shared
                                            // flag. A blank datemodified found after any earlier
                                            // alert in the scan has cleared the flag shows no
                                            // link.
                                            case "datemodified":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldShouldNotContainABlankValue))
                                                {
                                                    // datemodified uses the same empty rule as
                                                    // datecreated, null or VariantBlankDate, with the
                                                    // same order of tests.
                                                    if (oleReader.IsDBNull(fieldToCheck.Key) || oleReader.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                    {
                                                        // depending on the deleted state of the record log as warning or error
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, "Field 'wnitb.datemodified' value is empty but should have a value", "id", "Id", ShowLinkToDisableRuleInAlert);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wnitb", oleReader, "Field 'wnitb.datemodified' value is empty but should have a value", "id", "Id", ShowLinkToDisableRuleInAlert);
                                                        ShowLinkToDisableRuleInAlert = false;
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.state ]

                                            // A null state reads as empty text when
                                            // isDeletedRecord is worked out, so isDeletedRecord is
                                            // false for it. A null state is therefore always
                                            // logged here as an error, never as a warning.
                                            case "state":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldShouldNotContainABlankValue))
                                                {
                                                    // state is read as a 16-bit value here and counts as
                                                    // empty when null or 0, while isDeletedRecord
                                                    // compares its text with "2".
                                                    if (oleReader.IsDBNull(fieldToCheck.Key) || (oleReader.GetInt16Safe(fieldToCheck.Key) == 0))
                                                    {
                                                        // depending on the deleted state of the record log as warning or error
                                                        if (isDeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, "Field 'wnitb.state' value is empty but should have a value", "id", "Id", ShowLinkToDisableRuleInAlert);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wnitb", oleReader, "Field 'wnitb.state' value is empty but should have a value", "id", "Id", ShowLinkToDisableRuleInAlert);
                                                        ShowLinkToDisableRuleInAlert = false;
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_number ]

                                            // wt_number is the one wt_ field whose range checks
                                            // log errors rather than warnings. The allowed range
                                            // is -9 to 99 inclusive, so -10 and 100 are errors
                                            // while -9, 0 and 99 pass.
                                            case "wt_number":
                                                // On a given value at most one of the two range
                                                // rules can fire, since no value is both below -9
                                                // and above 99. With both rules on, a non-null
                                                // wt_number produces at most one range alert per
                                                // record.
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    // A null value is never range-checked. Each rule
                                                    // repeats its own null test and read, so the high
                                                    // check still works when FieldValueIsTooLow is
                                                    // switched off and the low check when
                                                    // FieldValueIsTooHigh is off.
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        // valueCheck feeds only the zero test and the
                                                        // message text. The comparison itself is made by
                                                        // FieldValueIsLess from the ordinal, so the shown
                                                        // value and the compared value come from two
                                                        // separate reads of the same column.
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        // -9 is the lowest allowed value, not the first
                                                        // failing one; FieldValueIsLess must be below it to
                                                        // report.
                                                        decimal tooLow = new decimal(-9);
                                                        // Zero is exempt before the limit is compared, so a
                                                        // zero value is never reported whatever the limits
                                                        // are. FieldValueIsLess is given the ordinal and the
                                                        // limit, not valueCheck; valueCheck is only what the
                                                        // message shows.
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // always an error when check value fails
                                                            HealthCheckerFeedback.LogTableError("wnitb", oleReader, string.Format("Field 'wnitb.wt_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        // valueCheck is declared again here because the one
                                                        // above is scoped to the other if block. Both reads
                                                        // take the same column of the same record.
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        // 99 is the highest allowed value; only values above
                                                        // 99 are reported.
                                                        decimal tooHigh = new decimal(99);
                                                        // The zero test comes first and short-circuits, so
                                                        // FieldValueIsGreater is not called at all for a
                                                        // zero value. Every limit pair in this method has
                                                        // zero inside it: -9 to 99, -999999999 to
                                                        // 9999999999, and -9999 to 99999. A zero value lies
                                                        // within the range anyway, and the exemption only
                                                        // decides an outcome if a bound is later moved past
                                                        // zero.
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            // always an error when check value fails
                                                            HealthCheckerFeedback.LogTableError("wnitb", oleReader, string.Format("Field 'wnitb.wt_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                            break;

                                            #endregion
                                            #region [ wnitb.wt_weekly ]

                                            // wt_weekly expects -999999999 to 9999999999 and only
                                            // warns; -1000000000 and 10000000000 warn, while 0 is
                                            // never flagged.
                                            case "wt_weekly":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        // -999999999 fits in an int, so this uses the
                                                        // decimal(int) constructor. The high bound below,
                                                        // 9999999999, needs decimal(long).
                                                        decimal tooLow = new decimal(-999999999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_weekly' value '{0}' is less than the expected minimum value '-999999999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        // The literal 9999999999 is larger than int.MaxValue
                                                        // (2147483647), so it is typed long and this uses
                                                        // the decimal(long) constructor; the lower limit
                                                        // -999999999 still fits in an int.
                                                        decimal tooHigh = new decimal(9999999999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            // string.Format with no format provider uses the
                                                            // current culture, so the shown value may use a
                                                            // comma as its decimal separator, as in 1,5 for one
                                                            // and a half. The limit in the text is a fixed
                                                            // literal and does not change with the culture.
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_weekly' value '{0}' is greater than the expected maximum value '9999999999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_monthly ]

                                            // wt_monthly uses the same wide range and warning
                                            // level as wt_weekly; 12345678901 warns and 9999999999
                                            // passes.
                                            case "wt_monthly":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-999999999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_monthly' value '{0}' is less than the expected minimum value '-999999999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        // The message repeats '9999999999' as a literal.
                                                        // Changing tooHigh without editing the text would
                                                        // test one limit and report another.
                                                        decimal tooHigh = new decimal(9999999999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_monthly' value '{0}' is greater than the expected maximum value '9999999999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                            break;

                                            #endregion
                                            #region [ wnitb.wt_annual ]

                                            // wt_annual has the same bounds; the low bound has
                                            // nine digits and the high bound ten, so -1000000000
                                            // warns while 1000000000 passes.
                                            case "wt_annual":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-999999999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_annual' value '{0}' is less than the expected minimum value '-999999999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        // wt_weekly, wt_monthly and wt_annual use the same
                                                        // two limits and the same message wording apart from
                                                        // the field name. A change to one bound has to be
                                                        // made in all three cases to keep them alike.
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(9999999999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_annual' value '{0}' is greater than the expected maximum value '9999999999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                            break;

                                            #endregion
                                            #region [ wnitb.wt_aer ]

                                            // wt_aer and every wt_ field after it expect -9999 to
                                            // 99999 and only warn; -10000 and 100000 warn, while
                                            // -9999 and 99999 pass.
                                            case "wt_aer":
                                                // With EmptyFields on, a wt_ value the provider
                                                // could not read was entered in fieldsWithProblems
                                                // above, and this case is not reached for that
                                                // record. With EmptyFields off, the value was never
                                                // read in the try block, and this case is the first
                                                // place it is read.
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        // From wt_aer to wt_kee, 34 cases use the literals
                                                        // -9999 and 99999 both as limits and inside their
                                                        // message texts. A shared change to either bound has
                                                        // to be made in every one of them.
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_aer' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_aer' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_ber ]

                                            // wt_ber uses the -9999 to 99999 window: -12000 warns,
                                            // 50000 passes.
                                            case "wt_ber":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        // valueCheck is read once per rule block through
                                                        // GetDecimalSafe. With both range rules on, each
                                                        // non-null wt_ value is read that way twice per
                                                        // record.
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ber' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            // LogTableWarning is given the same link flag as the
                                                            // error calls. A warning can therefore be the alert
                                                            // that carries the link, if it is the first alert of
                                                            // the scan.
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ber' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_cer ]

                                            // wt_cer: -9999 is the lowest value that passes,
                                            // -10001 warns.
                                            case "wt_cer":
                                                // For a wt_cer of -10001 the low rule fires. The
                                                // high rule, if on, reads the value again and finds
                                                // nothing to report, so only one warning results.
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_cer' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_cer' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_der ]

                                            // wt_der: 99999 is the highest value that passes,
                                            // 100001 warns.
                                            case "wt_der":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        // -10000 is reported here. -9999 and -1 are not, and
                                                        // 0 skips the comparison altogether.
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_der' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_der' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_eer ]

                                            // wt_eer: a non-null value outside -9999 to 99999
                                            // warns; 123456 warns, -500 passes.
                                            case "wt_eer":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_eer' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_eer' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_fer ]

                                            // wt_fer: the window is asymmetric, so -20000 warns
                                            // while +20000 passes.
                                            case "wt_fer":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_fer' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_fer' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_ger ]

                                            // wt_ger: -9999 to 99999; -99999 warns even though
                                            // 99999 passes.
                                            case "wt_ger":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        // The low limit is -9999 and the high limit 99999,
                                                        // so a negative value needs five digits to warn
                                                        // while a positive one needs six: -10000 warns and
                                                        // 10000 passes.
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ger' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ger' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_ser ]

                                            // wt_ser: 250000 warns, -9000 passes, 0 is skipped
                                            // before any comparison.
                                            case "wt_ser":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        // A warning from this block does not stop the high
                                                        // check below from running. For a value under -9999,
                                                        // that check simply finds nothing to report.
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ser' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ser' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_aee ]

                                            // wt_aee: same window as the wt_ fields above; -15000
                                            // warns and 75000 passes.
                                            case "wt_aee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_aee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_aee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_bee ]

                                            // wt_bee: 99999 passes and 100000 warns, the high
                                            // bound being inclusive.
                                            case "wt_bee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_bee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_bee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_cee ]

                                            // wt_cee: -9999 passes and -10000 warns, the low bound
                                            // being inclusive.
                                            case "wt_cee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_cee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_cee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_dee ]

                                            // wt_dee: a value of 1000000 warns; a null is skipped
                                            // by both checks.
                                            case "wt_dee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_dee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_dee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_eee ]

                                            // wt_eee: -30000 warns, 30000 passes.
                                            case "wt_eee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_eee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_eee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_fee ]

                                            // wt_fee: anything from -9999 up to 99999 passes;
                                            // 99999.5 lies above the high bound.
                                            case "wt_fee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_fee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            // The value is shown with the scale it was read
                                                            // with, so a stored 100000.50 appears with its
                                                            // trailing zero in the message text.
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_fee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_gee ]

                                            // wt_gee: -10000 warns, 10000 passes.
                                            case "wt_gee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_gee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_gee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_see ]

                                            // wt_see: 200000 warns, -1 passes.
                                            case "wt_see":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_see' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_see' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_jer ]

                                            // wt_jer: -9999 to 99999 as before; -50000 warns,
                                            // 50000 passes.
                                            case "wt_jer":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_jer' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_jer' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_jee ]

                                            // wt_jee: 99998 passes, 100002 warns.
                                            case "wt_jee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_jee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_jee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_ler ]

                                            // wt_ler: -12345 warns, 12345 passes.
                                            case "wt_ler":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ler' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ler' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_lee ]

                                            // wt_lee: 500000 warns, -9998 passes.
                                            case "wt_lee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_lee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_lee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_zer ]

                                            // wt_zer: -10500 warns, 10500 passes.
                                            case "wt_zer":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_zer' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_zer' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_zee ]

                                            // wt_zee: 99999 passes, 999999 warns.
                                            case "wt_zee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_zee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_zee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_her ]

                                            // wt_her: -11111 warns, 11111 passes.
                                            case "wt_her":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_her' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_her' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_hee ]

                                            // wt_hee: 150000 warns, -5000 passes.
                                            case "wt_hee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_hee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_hee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_ier ]

                                            // wt_ier: -20001 warns, 20001 passes.
                                            case "wt_ier":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ier' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ier' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_iee ]

                                            // wt_iee: 100000 warns, 0 is never checked.
                                            case "wt_iee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_iee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_iee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_mer ]

                                            // wt_mer: -9999 to 99999; -40000 warns, 40000 passes.
                                            case "wt_mer":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_mer' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_mer' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_mee ]

                                            // wt_mee: 120000 warns, -120 passes.
                                            case "wt_mee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_mee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_mee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_ver ]

                                            // wt_ver: -10001 warns, 10001 passes.
                                            case "wt_ver":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ver' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ver' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_vee ]

                                            // wt_vee: 99999 passes, 100001 warns.
                                            case "wt_vee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_vee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_vee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_ner ]

                                            // wt_ner: -25000 warns, 25000 passes.
                                            case "wt_ner":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ner' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ner' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_nee ]

                                            // wt_nee: 300000 warns, -3000 passes.
                                            case "wt_nee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_nee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_nee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_ker ]

                                            // wt_ker: -60000 warns, 60000 passes.
                                            case "wt_ker":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ker' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_ker' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                break;

                                            #endregion
                                            #region [ wnitb.wt_kee ]

                                            // wt_kee: the last wt_ range check; 110000 warns,
                                            // -9999 passes.
                                            case "wt_kee":
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooLow))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooLow = new decimal(-9999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsLess(fieldToCheck.Key, tooLow))
                                                        {
                                                            // log warning as unexpected negative number
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_kee' value '{0}' is less than the expected minimum value '-9999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.FieldValueIsTooHigh))
                                                {
                                                    if (!oleReader.IsDBNull(fieldToCheck.Key))
                                                    {
                                                        decimal valueCheck = oleReader.GetDecimalSafe(fieldToCheck.Key);
                                                        decimal tooHigh = new decimal(99999);
                                                        if (valueCheck != decimal.Zero && oleReader.FieldValueIsGreater(fieldToCheck.Key, tooHigh))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("wnitb", oleReader, string.Format("Field 'wnitb.wt_kee' value '{0}' is greater than the expected maximum value '99999' for this field", valueCheck), "id", "Id", ShowLinkToDisableRuleInAlert);
                                                            ShowLinkToDisableRuleInAlert = false;
                                                        }
                                                    }
                                                }
                                                // Once this case is done the record is finished, and
                                                // the fields left in fieldsWithProblems are dropped
                                                // with it. The next record starts with a fresh list.
                                                break;

                                                #endregion

                                        }
                                    }
                                }
                            }
                            // close the data reader
                            oleReader.Close();
                        }
                    }
                    // end of section timing
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wnitb,Summary,Invalid values");
                }

                // The duplicate pass has its own rule and timing entry, and it runs even when the
                // scan above was skipped for lack of fields.
                if (DoCheckRule(DHCI.HealthCheckerRuleTypes.DataDuplicates))
                {
                    // start of section timing
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wnitb,Summary,Duplicates");
                    // The duplicate query is skipped when the run is already cancelled, during a
                    // pre-migration check, or when wnitb has no id column; the start and end times
                    // are logged either way, so the timing entries stay paired.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                        // This message is logged only when the duplicate query is about to run. A
                        // pre-migration check, a cancelled run or a table without id still gets
                        // the two timing entries but no such message.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // check for duplicates
                        using (OleDbDataReader oleReader = Database.GetDataReader(string.Concat("SELECT id, count(*) FROM wnitb GROUP BY id HAVING count(*) > 1"), "wnitb", ""))
                        {
                            // A null reader gives no duplicate alerts and no message.
                            if (oleReader != null)
                            {
                                // Here the link flag is a counter, not a bool. The link is shown
                                // when it is 0, so the 1st, 100001st, 200001st duplicate alert and
                                // so on carry it.
                                int ShowLinkToDisableRuleInAlert = 0;
                                // This loop does not test ProcessCancelled. Once the duplicate
                                // query has returned, every group it yields is reported even if
                                // the run is cancelled in the meantime. A cancel only stops this
                                // pass when it comes before the test above.
                                while (oleReader.Read())
                                {
                                    // The query returns one row per repeated id value, not one per
                                    // record, so ids 5, 5, 5, 7, 7 give two alerts rather than
                                    // five, and the count of copies is not reported.
                                    HealthCheckerFeedback.LogTableError("wnitb", oleReader, "Duplicate values '" + oleReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", ShowLinkToDisableRuleInAlert == 0);
                                    // Resetting to 0 at 100000 is what brings the link back on the
                                    // next alert; without the reset only the very first duplicate
                                    // would carry it.
                                    if (++ShowLinkToDisableRuleInAlert == 100000) ShowLinkToDisableRuleInAlert = 0;
                                }
                            }
                        }
                    }
                    // end of section timing
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wnitb,Summary,Duplicates");
                }
            }

            // end our phase
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
