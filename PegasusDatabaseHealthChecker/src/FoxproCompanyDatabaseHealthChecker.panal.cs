/*
 * Checks the panal table of a FoxPro company database and reports each problem found through
 * HealthCheckerFeedback, as one table validator inside the partial
 * FoxproCompanyDatabaseHealthChecker class. ValidateTable_panal reads the table's column names
 * and, gated by DoCheckRule, builds three lists of columns to test. It then streams every row once
 * through an OleDb reader, checking that values can be read, that dates are not too old, that
 * values are not empty, that codes are known and that numbers are in range. Later phases run SQL
 * to find repeated id values and rows whose pa_account or pa_fcurr has no match in pname or zxchg.
 * The blCheckForMore flag carries state across the whole row scan, and the later phases test
 * ProcessCancelled before they start.
 */
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers // For Foxpro
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Validation Methods

        /// <summary>
        /// Runs the panal checks in a fixed order: invalid values, then duplicates, then orphans.
        /// Each phase sits in its own block and is skipped when its rule is off or its columns are
        /// absent, so the phases do not depend on each other's results. The LogPhaseStart call at
        /// the top pairs with the LogPhaseEnd call at the bottom. LogPhaseEnd runs on every path,
        /// including when panal does not exist at all.
        /// </summary>
        private void ValidateTable_panal()
        {
            // PHASE: Start.
            HealthCheckerFeedback.LogPhaseStart("Table panal", "panal", "Analysis");

            // When panal is absent, the method only opens and closes the phase and logs no finding
            // of its own. Every other step below sits inside this branch.
            if (Database.DoesTableExist("panal"))
            {
                // Every later test first checks membership in this array, so a column missing from
                // this company's panal is skipped instead of failing when it is read.
                // Enumerable.Contains on a string array uses the default case-sensitive
                // comparison, so each name written below must match the spelling this call
                // returns.
                string[] aFieldNames = Database.GetAllFieldNames("panal");

                // Mandatory/Integer/Decimal/String fields.
                List<string> MandatoryIntegerDecimalStringFields = new List<string>();
                // Columns in this list are read as text with dr[name].ToString() at the start of
                // each row, which shows whether the provider can decode the stored value at all.
                // The NotNull rule is tested again for each column, so with that rule off the list
                // stays empty and the readability test is skipped. Because these reads are by
                // name, no ordinal offset is needed here, unlike the two keyed lists below.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("id")) MandatoryIntegerDecimalStringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_fcdec")) MandatoryIntegerDecimalStringFields.Add("pa_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_setdisc")) MandatoryIntegerDecimalStringFields.Add("pa_setdisc");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_trvalue")) MandatoryIntegerDecimalStringFields.Add("pa_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_fcval")) MandatoryIntegerDecimalStringFields.Add("pa_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_vatval")) MandatoryIntegerDecimalStringFields.Add("pa_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_cost")) MandatoryIntegerDecimalStringFields.Add("pa_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_fccost")) MandatoryIntegerDecimalStringFields.Add("pa_fccost");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_vatrate")) MandatoryIntegerDecimalStringFields.Add("pa_vatrate");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_netmass")) MandatoryIntegerDecimalStringFields.Add("pa_netmass");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_suppqty")) MandatoryIntegerDecimalStringFields.Add("pa_suppqty");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_ssdval")) MandatoryIntegerDecimalStringFields.Add("pa_ssdval");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_ssdfval")) MandatoryIntegerDecimalStringFields.Add("pa_ssdfval");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_qty")) MandatoryIntegerDecimalStringFields.Add("pa_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_adjsv")) MandatoryIntegerDecimalStringFields.Add("pa_adjsv");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_vatset1")) MandatoryIntegerDecimalStringFields.Add("pa_vatset1");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_vatset2")) MandatoryIntegerDecimalStringFields.Add("pa_vatset2");
                // Each of these eighteen columns also appears in RequiredFields, where its range
                // or empty test is done. This list only adds the earlier readability test in front
                // of those tests.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && aFieldNames.Contains("pa_fcvat")) MandatoryIntegerDecimalStringFields.Add("pa_fcvat");

                // DateTime fields.
                List<KeyValuePair<int, string>> DateTimeFields = new List<KeyValuePair<int, string>>();
                // Keys are reader ordinals, and the +1 steps past the recno column that the SELECT
                // below puts before the table's own columns. For example, if GetArrayIndex gives 2
                // for datecreated, its key is 3 in 'SELECT RecNo() as recno, *'. The list stays
                // empty when the DateTime rule is off.
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && aFieldNames.Contains("datecreated")) DateTimeFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && aFieldNames.Contains("datemodified")) DateTimeFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && aFieldNames.Contains("pa_trdate")) DateTimeFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_trdate") + 1, "pa_trdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && aFieldNames.Contains("pa_crdate")) DateTimeFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_crdate") + 1, "pa_crdate"));
                // Only these five columns get the old-date test. datecreated, datemodified and
                // pa_trdate also get the blank-date test in the switch below, while pa_crdate and
                // pa_taxdate get no other test in this method.
                if (DoCheckRule(HealthCheckerRuleTypes.DateTime) && aFieldNames.Contains("pa_taxdate")) DateTimeFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_taxdate") + 1, "pa_taxdate"));

                // Required fields.
                List<KeyValuePair<int, string>> RequiredFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list ignores every rule. A column is added
                // whenever it exists, and each case in the switch below then decides which rules
                // apply to it. The list order sets the order in which a row's findings are logged.
                // The same +1 ordinal offset past recno applies here.
                if (aFieldNames.Contains("id")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("id") + 1, "id"));
                if (aFieldNames.Contains("datecreated")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (aFieldNames.Contains("datemodified")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (aFieldNames.Contains("state")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("state") + 1, "state"));
                if (aFieldNames.Contains("pa_account")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_account") + 1, "pa_account"));
                if (aFieldNames.Contains("pa_trdate")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_trdate") + 1, "pa_trdate"));
                if (aFieldNames.Contains("pa_trref")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_trref") + 1, "pa_trref"));
                if (aFieldNames.Contains("pa_trtype")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_trtype") + 1, "pa_trtype"));
                // pa_advance is only checked against its code list. The switch has no empty-value
                // test for it, and an empty string is one of its accepted codes.
                if (aFieldNames.Contains("pa_advance")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_advance") + 1, "pa_advance"));
                if (aFieldNames.Contains("pa_fcdec")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_fcdec") + 1, "pa_fcdec"));
                if (aFieldNames.Contains("pa_setdisc")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_setdisc") + 1, "pa_setdisc"));
                if (aFieldNames.Contains("pa_ancode")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_ancode") + 1, "pa_ancode"));
                if (aFieldNames.Contains("pa_trvalue")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_trvalue") + 1, "pa_trvalue"));
                if (aFieldNames.Contains("pa_fcval")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_fcval") + 1, "pa_fcval"));
                if (aFieldNames.Contains("pa_vatval")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_vatval") + 1, "pa_vatval"));
                if (aFieldNames.Contains("pa_cost")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_cost") + 1, "pa_cost"));
                if (aFieldNames.Contains("pa_fccost")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_fccost") + 1, "pa_fccost"));
                if (aFieldNames.Contains("pa_vatctry")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_vatctry") + 1, "pa_vatctry"));
                if (aFieldNames.Contains("pa_vattype")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_vattype") + 1, "pa_vattype"));
                if (aFieldNames.Contains("pa_anvat")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_anvat") + 1, "pa_anvat"));
                if (aFieldNames.Contains("pa_vatrate")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_vatrate") + 1, "pa_vatrate"));
                if (aFieldNames.Contains("pa_netmass")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_netmass") + 1, "pa_netmass"));
                if (aFieldNames.Contains("pa_suppqty")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_suppqty") + 1, "pa_suppqty"));
                if (aFieldNames.Contains("pa_ssdval")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_ssdval") + 1, "pa_ssdval"));
                if (aFieldNames.Contains("pa_ssdfval")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_ssdfval") + 1, "pa_ssdfval"));
                if (aFieldNames.Contains("pa_qty")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_qty") + 1, "pa_qty"));
                if (aFieldNames.Contains("pa_adjsv")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_adjsv") + 1, "pa_adjsv"));
                if (aFieldNames.Contains("pa_vatset1")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_vatset1") + 1, "pa_vatset1"));
                if (aFieldNames.Contains("pa_vatset2")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_vatset2") + 1, "pa_vatset2"));
                // There are thirty possible entries. A column listed here without a matching case
                // in the switch below would pass through the loop with no test, so adding a column
                // needs both the list entry and a case.
                if (aFieldNames.Contains("pa_fcvat")) RequiredFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("pa_fcvat") + 1, "pa_fcvat"));

                // PHASE: Check for invalid values.
                if (MandatoryIntegerDecimalStringFields.Count > 0 || DateTimeFields.Count > 0 || RequiredFields.Count > 0)
                {
                    // The phase runs if any list has an entry. Because RequiredFields does not
                    // depend on any rule, a table with any of those columns always enters here and
                    // scans every row, even when each per-column rule turns out to be off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing entry is closed by the LogEndTime call with the same key string
                    // further down. That call comes after the reader is closed, so the recorded
                    // time covers the whole scan.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.panal,Summary,Invalid values");

                    // RecNo() puts the FoxPro record number first as column 0, which is why the
                    // two keyed lists store position plus one. The reader dr is passed to every
                    // LogTableError and LogTableWarning call in the loop, so each finding is
                    // logged together with the row currently being read.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM panal", "panal");
                    // A null reader skips all row checks without a message. The end time below is
                    // still logged, so the timing pair still closes.
                    if (dr != null)
                    {
                        // Despite its name, iRowAttempts counts field reads in the readability
                        // test, not rows. With all eighteen mandatory columns listed, a batch
                        // message appears about every 5,556 rows (100000 / 18).
                        int iRowAttempts = 0, iBatchCount = 0;
                        // blCheckForMore starts true and is set false right after the first
                        // finding of this phase is logged. It then stays false for the rest of the
                        // scan, across all rows. It is passed as the last argument to the logging
                        // calls, so only the first finding receives true. The date checks pass a
                        // literal true and never clear the flag.
                        bool blCheckForMore = true;
                        int iBatchAmount = 100000;
                        string value = string.Empty;

                        // ProcessCancelled is tested before each Read, so a cancel takes effect at
                        // the next row boundary. The reader is then closed below just as it is
                        // after the last row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Ignore field? - Decimal overflow issue.
                            List<string> ignoreField = new List<string>();

                            // Mandatory Integer/Decimal/String check.
                            foreach (string aFieldName in MandatoryIntegerDecimalStringFields)
                            {
                                // Converting each value to text forces the provider to decode it,
                                // so a value too large for its Decimal column throws here rather
                                // than later in a range test. DBNull.ToString() gives an empty
                                // string, so a null passes this test. The loop reports unreadable
                                // values, not missing ones.
                                try
                                {
                                    value = dr[aFieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The provider's Decimal overflow is recognised only by the
                                    // start of its message text, and that case gets the "too large
                                    // for the field" wording. Any other InvalidOperationException
                                    // is logged with the provider's own message as the reason.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("panal", dr, "Cannot read value from 'panal." + aFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", blCheckForMore);
                                    else
                                        HealthCheckerFeedback.LogTableError("panal", dr, "Cannot read value from 'panal." + aFieldName + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", blCheckForMore);
                                    // Only this branch adds to ignoreField. That makes the switch
                                    // below skip the column for this row, so GetDecimalSafe is not
                                    // asked to read the same undecodable value again. The list is
                                    // created empty again at the top of each row.
                                    ignoreField.Add(aFieldName);
                                    blCheckForMore = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exceptions are logged, but the column is not added to
                                    // ignoreField. The switch below therefore still reads and
                                    // tests it for this row.
                                    HealthCheckerFeedback.LogTableError("panal", dr, "Cannot read value from 'panal." + aFieldName + "'. Reason: " + e.Message + ".", "id", "Unique ID", blCheckForMore);
                                    blCheckForMore = false;
                                }

                                // The counter counts every field read, whether it succeeds or
                                // fails, and it carries across rows. When it reaches 100000 a
                                // numbered batch message is logged and the counter restarts, so
                                // the message for batch 3 means about 300000 field reads have been
                                // made.
                                iRowAttempts++;
                                if (iRowAttempts == iBatchAmount)
                                {
                                    iBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchCount));
                                    iRowAttempts = 0;
                                }
                            }

                            // DateTime check.
                            foreach (KeyValuePair<int, string> dateTimeField in DateTimeFields)
                            {
                                // Null dates are skipped. Years from 1899 on pass without a
                                // finding. Earlier years are logged as an error if before 1753,
                                // and as a warning if from 1753 to 1898. For example, a pa_trdate
                                // of 15/06/1700 gives an error, 02/03/1850 gives a warning, and
                                // 30/12/1899 gives nothing. These findings do not clear
                                // blCheckForMore.
                                if (!dr.IsDBNull(dateTimeField.Key) && dr.GetDateTime(dateTimeField.Key).Year < 1899)
                                {
                                    DateTime aDateTime = dr.GetDateTime(dateTimeField.Key);
                                    if (aDateTime.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("panal", dr, "Invalid date '" + aDateTime.ToString("dd/MM/yyyy") + "' in field '" + dateTimeField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Suspect date '" + aDateTime.ToString("dd/MM/yyyy") + "' in field '" + dateTimeField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Required field check.
                            bool blIsVoidedRecord = (aFieldNames.Contains("state") && dr["state"].ToString() == "2");

                            // blIsVoidedRecord, set just above when the state column's text is
                            // "2", only affects the empty-value tests. On such rows each empty
                            // test logs a warning instead of an error, while code and range
                            // findings keep their usual level. A DBNull state converts to an empty
                            // string and so never counts as voided.
                            foreach (KeyValuePair<int, string> requiredField in RequiredFields)
                            {
                                // Ignored field?
                                if (ignoreField.Contains(requiredField.Value))
                                    continue;

                                // The switch dispatches on the column name. Each case tests its
                                // own rules with DoCheckRule, reads the value by ordinal through
                                // requiredField.Key, and clears blCheckForMore after it logs.
                                // Several cases run more than one independent test, so one column
                                // can yield more than one finding for the same row.
                                switch (requiredField.Value)
                                {
                                    case "id":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                // A null id is always flagged. A zero id is flagged
                                                // only when this is not a pre-migration check;
                                                // during a pre-migration check a zero id passes this
                                                // test.
                                                if (dr.IsDBNull(requiredField.Key) || (dr.GetDecimalSafe(requiredField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // The voided-row flag picks the level here: a
                                                    // warning for a voided row and an error otherwise,
                                                    // with the same message text.
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.id' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.id' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    // The flag is cleared after the log call, so this
                                                    // finding still receives true if it is the first
                                                    // finding of the phase.
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "datecreated":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                // Blank means DBNull or exactly equal to
                                                // VariantBlankDate, which is defined outside this
                                                // method. Any other date counts as filled for this
                                                // test, even one that the earlier old-date test has
                                                // already reported.
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.datecreated' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.datecreated' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "datemodified":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                // This uses the same blank-date rule as datecreated.
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.datemodified' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.datemodified' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "state":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                // Empty means DBNull or a GetInt16Safe result of 0.
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetInt16Safe(requiredField.Key) == 0)
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.state' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.state' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_account":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                // A text column counts as empty when it is DBNull or
                                                // when GetStringSafe gives an empty string. An empty
                                                // pa_account is reported only here, because the
                                                // orphan query further down excludes rows with an
                                                // empty key.
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.pa_account' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.pa_account' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_trdate":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                // pa_trdate uses the same blank-date rule as
                                                // datecreated. It also went through the old-date
                                                // test earlier in this row.
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetDateTime(requiredField.Key) == VariantBlankDate)
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.pa_trdate' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.pa_trdate' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_trref":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                // pa_trref uses the same empty-text rule as
                                                // pa_account and the same voided-row choice between
                                                // error and warning.
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.pa_trref' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.pa_trref' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_trtype":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableLookup))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    string invalidValue = dr.GetStringSafe(requiredField.Key);
                                                    if (
                                                           invalidValue != "I" // Invoice
                                                        && invalidValue != "C" // Credit
                                                        )
                                                    {
                                                        // ToKeyDisplayText formats the stored value for the
                                                        // message. The list of recognised codes in the
                                                        // message is written by hand, so it has to be kept
                                                        // in line with the condition above.
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Unrecognized code '" + invalidValue.ToKeyDisplayText() + "' in field 'panal." + requiredField.Value + "'. Recognized codes are 'C, I'", "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.pa_trtype' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.pa_trtype' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_advance":
                                        {
                                            // Here the empty string is an accepted code, so a
                                            // blank pa_advance passes. For example, 'N', 'Y' and
                                            // '' pass, while 'X' gives a warning. No empty test
                                            // follows for this column.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableLookup))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    string invalidValue = dr.GetStringSafe(requiredField.Key);
                                                    if (
                                                           invalidValue != "" // [Empty]
                                                        && invalidValue != "N" // No
                                                        && invalidValue != "Y" // Yes
                                                        )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Unrecognized code '" + invalidValue.ToKeyDisplayText() + "' in field 'panal." + requiredField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_fcdec":
                                        {
                                            // Range - gte 0
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // Both range tests skip zero through iValue != 0, so
                                                    // a stored 0 never fails here. The comparison itself
                                                    // is made by FieldValueIsLess or FieldValueIsGreater
                                                    // on the ordinal; iValue only feeds the message.
                                                    // With a minimum of 0 and a maximum of 9, -1 gives
                                                    // the minimum error and 12 gives the maximum error.
                                                    // Findings for this column are errors.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = 0;
                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 9
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 9;
                                                    // The value is read again for the maximum test, so
                                                    // each bound stands alone and either rule can be
                                                    // turned off on its own.
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_fcdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_setdisc":
                                        {
                                            // Range - gte -999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // Range findings for pa_setdisc are warnings, with
                                                    // "expected" wording. The bounds are not symmetric:
                                                    // -999999999 below and 9999999999 above. So
                                                    // -1000000000 warns, while 5000000000 passes.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -999999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_setdisc' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 9999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 9999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_setdisc' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_ancode":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                // pa_ancode gets only the empty-text test, with the
                                                // usual voided-row choice between error and warning.
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.pa_ancode' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.pa_ancode' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_trvalue":
                                        {
                                            // Range - gte -99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_trvalue accepts -99999999999 to 999999999999
                                                    // and logs warnings. For example, -50000000000
                                                    // passes, while 1000000000000 warns as above the
                                                    // maximum.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -99999999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_trvalue' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 999999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_trvalue' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_fcval":
                                        {
                                            // Range - gte -9999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_fcval uses one digit less than pa_trvalue on
                                                    // each side, -9999999999 to 99999999999, and logs
                                                    // errors with "allowed" wording. For example,
                                                    // 100000000000 is an error, while the same amount in
                                                    // pa_trvalue passes.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -9999999999;
                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_fcval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 99999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_fcval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_vatval":
                                        {
                                            // Range - gte -99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_vatval has the same bounds and the same warning
                                                    // level as pa_trvalue.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -99999999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_vatval' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 999999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_vatval' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_cost":
                                        {
                                            // Range - gte -99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_cost has the same bounds and the same warning
                                                    // level as pa_trvalue.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -99999999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_cost' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 999999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_cost' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_fccost":
                                        {
                                            // Range - gte -9999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_fccost has the same bounds and the same error
                                                    // level as pa_fcval. For example, -10000000000 is
                                                    // below its minimum.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -9999999999;
                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_fccost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 99999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_fccost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_vatctry":
                                        {
                                            // Accepted codes are H, N, R and U. An empty string
                                            // fails both the code test and the empty test, as with
                                            // pa_trtype, while DBNull reaches only the empty test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableLookup))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    string invalidValue = dr.GetStringSafe(requiredField.Key);
                                                    if (
                                                           invalidValue != "H"
                                                        && invalidValue != "N"
                                                        && invalidValue != "R"
                                                        && invalidValue != "U"
                                                        )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Unrecognized code '" + invalidValue.ToKeyDisplayText() + "' in field 'panal." + requiredField.Value + "'. Recognized codes are 'H, N, R, U'", "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.pa_vatctry' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.pa_vatctry' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_vattype":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableLookup))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // Five codes are accepted. The message lists them
                                                    // alphabetically (C, F, N, P, R) rather than in the
                                                    // order they are tested, so a change to the codes
                                                    // has to be made in both places.
                                                    string invalidValue = dr.GetStringSafe(requiredField.Key);
                                                    if (
                                                           invalidValue != "P" // Purchase
                                                        && invalidValue != "N" // NonPurchase
                                                        && invalidValue != "F" // Fixed Assets
                                                        && invalidValue != "R"
                                                        && invalidValue != "C" // CIS
                                                        )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Unrecognized code '" + invalidValue.ToKeyDisplayText() + "' in field 'panal." + requiredField.Value + "'. Recognized codes are 'C, F, N, P, R'", "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.pa_vattype' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.pa_vattype' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_anvat":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyRecord))
                                            {
                                                // pa_anvat gets only the empty-text test, with the
                                                // usual voided-row choice between error and warning.
                                                if (dr.IsDBNull(requiredField.Key) || dr.GetStringSafe(requiredField.Key) == "")
                                                {
                                                    if (blIsVoidedRecord)
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Field 'panal.pa_anvat' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("panal", dr, "Field 'panal.pa_anvat' value is empty but should have a value", "id", "Unique ID", blCheckForMore);
                                                    blCheckForMore = false;
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_vatrate":
                                        {
                                            // Range - gte -9999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_vatrate accepts -9999 to 99999 and logs
                                                    // warnings. For example, 20 passes, 100000 warns as
                                                    // above the maximum, and -10000 warns as below the
                                                    // minimum.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -9999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_vatrate' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 99999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 99999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_vatrate' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_netmass":
                                        {
                                            // Range - gte -99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_netmass has the same bounds and the same
                                                    // warning level as pa_trvalue.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -99999999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_netmass' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 999999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_netmass' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_suppqty":
                                        {
                                            // Range - gte -99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_suppqty has the same bounds and the same
                                                    // warning level as pa_trvalue.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -99999999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_suppqty' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 999999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_suppqty' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_ssdval":
                                        {
                                            // Range - gte -99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_ssdval has the same bounds and the same warning
                                                    // level as pa_trvalue.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -99999999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_ssdval' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 999999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_ssdval' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_ssdfval":
                                        {
                                            // Range - gte -9999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_ssdfval has the same bounds and the same error
                                                    // level as pa_fcval.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -9999999999;
                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_ssdfval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 99999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_ssdfval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_qty":
                                        {
                                            // Range - gte -99999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_qty accepts -99999999 to 999999999 and logs
                                                    // warnings. For example, 1000000000 warns and
                                                    // -100000000 warns.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -99999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_qty' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_qty' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_adjsv":
                                        {
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableLookup))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_adjsv gets three overlapping tests: the code
                                                    // list 0, 1, 2, which logs a warning, and the range
                                                    // 0 to 9, which logs errors. A value of 5 gives only
                                                    // the code warning. A value of 10 gives the code
                                                    // warning and the maximum error. A value of -1 gives
                                                    // the code warning and the minimum error.
                                                    decimal invalidValue = dr.GetDecimalSafe(requiredField.Key);
                                                    if (
                                                           invalidValue != 0
                                                        && invalidValue != 1
                                                        && invalidValue != 2
                                                        )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, "Unrecognized code '" + invalidValue.ToKeyDisplayText() + "' in field 'panal." + requiredField.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - gte 0
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // Because of the iValue != 0 guard, the minimum test
                                                    // of 0 only fires for negative values. Zero itself
                                                    // is an accepted code in the test above.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = 0;
                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_adjsv' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 9
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 9;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_adjsv' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_vatset1":
                                        {
                                            // Range - gte -999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_vatset1 has the widest range here,
                                                    // -999999999999 to 9999999999999, and logs warnings.
                                                    // For example, 10000000000000 warns as above the
                                                    // maximum.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -999999999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_vatset1' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 9999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 9999999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_vatset1' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_vatset2":
                                        {
                                            // Range - gte -999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_vatset2 has the same bounds and the same
                                                    // warning level as pa_vatset1.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -999999999999;

                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_vatset2' value '{0}' is less than the expected minimum value '{1}' for this field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 9999999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 9999999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("panal", dr, String.Format("Field 'panal.pa_vatset2' value '{0}' is greater than the expected maximum value '{1}' for this field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    case "pa_fcvat":
                                        {
                                            // Range - gte -9999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    // pa_fcvat has the same bounds and the same error
                                                    // level as pa_fcval.
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iLowestScale = -9999999999;
                                                    if (iValue != 0 && dr.FieldValueIsLess<decimal>(requiredField.Key, iLowestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_fcvat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", iValue, iLowestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }

                                            // Range - lte 99999999999
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumIntegerDecimalValue))
                                            {
                                                if (!dr.IsDBNull(requiredField.Key))
                                                {
                                                    decimal iValue = dr.GetDecimalSafe(requiredField.Key);
                                                    const decimal iHighestScale = 99999999999;
                                                    if (iValue != 0 && dr.FieldValueIsGreater<decimal>(requiredField.Key, iHighestScale))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("panal", dr, String.Format("Field 'panal.pa_fcvat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", iValue, iHighestScale), "id", "Unique ID", blCheckForMore);
                                                        blCheckForMore = false;
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                }
                            }
                        }

                        // The reader is closed whether the loop ended after the last row or on
                        // cancellation. This happens before the duplicate and orphan phases open
                        // their own readers.
                        dr.Close();
                        dr = null;
                    }

                    // This end time is logged even when the reader was null, so the timing pair
                    // always closes once the phase has been entered.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.panal,Summary,Invalid values");
                }

                // PHASE: Find duplicates.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    // The start and end times of this phase are logged whenever the Duplicate rule
                    // is on, even if the check itself is then skipped by the condition below.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.panal,Summary,Duplicates");

                    // The check is skipped during a pre-migration check, when the id case above
                    // also accepts zero ids. It is also skipped if cancellation was requested
                    // during the invalid-values scan, or if panal has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && aFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY id HAVING count(*) > 1 returns one row for each repeated id
                        // value, so an id stored three times is reported once. These rows hold
                        // only id and the count, and that reader is what LogTableError receives.
                        OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM panal GROUP BY id HAVING count(*) > 1", "panal");

                        if (dr != null)
                        {
                            int iRowAttempts = 0;
                            // This loop does not test ProcessCancelled, so once the query has run,
                            // every duplicate group is logged.
                            while (dr.Read())
                            {
                                // GetExpression supplies the id text for the message. The last
                                // argument is true for the first row and again after each counter
                                // reset, that is for the 100001st row, the 200001st row and so on.
                                HealthCheckerFeedback.LogTableError("panal", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (iRowAttempts == 0));
                                iRowAttempts++;
                                if (iRowAttempts == 100000)
                                    // Avoid LogTableError limit constraint, if required.
                                    iRowAttempts = 0;
                            }

                            dr.Close();
                            dr = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.panal,Summary,Duplicates");
                }

                // PHASE: Check orphans.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphan))
                {
                    // Each foreign key has its own block with its own timing entry, and each block
                    // runs only when the child column exists. The pa_account block runs even if
                    // pa_account's own empty test was turned off.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && aFieldNames.Contains("pa_account"))
                    {
                        // The timing key names the parent table, so each foreign key shows up as
                        // its own entry.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.panal,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        OleDbDataReader dr;
                        string[] aFieldNamesParent;

                        string sParentTable;
                        string sParentField;

                        sParentTable = "pname";
                        sParentField = "pn_account";
                        // The parent's column list is fetched with panal as the second argument.
                        // If pname has no pn_account column, the join is not attempted and only
                        // the timing entries are logged.
                        aFieldNamesParent = Database.GetAllFieldNames(sParentTable, "panal");
                        if (aFieldNamesParent.Contains(sParentField))
                        {
                            // The left outer join keeps every panal row, and
                            // IsNull(parent.pn_account) keeps only the rows with no pname match.
                            // Rows with an empty pa_account are excluded, so emptiness is left to
                            // the empty test above. The join uses FoxPro's == operator for exact
                            // comparison.
                            dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM panal child " +
                                                        "LEFT OUTER JOIN pname parent " +
                                                        "on child.pa_account == parent.pn_account where IsNull(parent.pn_account) and (child.pa_account != \"\") "
                                , "panal");

                            if (dr != null)
                            {
                                int iRowAttempts = 0;
                                // Each orphan row is one finding, and the message shows the
                                // unmatched pa_account through ToKeyDisplayText. This loop does
                                // not test ProcessCancelled, and the flag pattern is the same as
                                // in the duplicate phase.
                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(
                                        "panal", dr
                                        , "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + dr["pa_account"].ToKeyDisplayText() + "'"
                                        , "id", "Unique ID", (iRowAttempts == 0)
                                        );
                                    iRowAttempts++;
                                    if (iRowAttempts == 100000)
                                        // Avoid LogTableError limit constraint, if required.
                                        iRowAttempts = 0;
                                }

                                // The reader is closed before the pa_fcurr block opens a reader of
                                // its own.
                                dr.Close();
                                dr = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.panal,pname,Orphans");
                    }

                    // The second key, pa_fcurr against zxchg.xc_curr, follows the same steps as
                    // the pname block. pa_fcurr is in none of the three lists above, so this
                    // orphan test is the only one this method gives it.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && aFieldNames.Contains("pa_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.panal,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        OleDbDataReader dr;
                        string[] aFieldNamesParent;

                        string sParentTable;
                        string sParentField;

                        sParentTable = "zxchg";
                        sParentField = "xc_curr";
                        aFieldNamesParent = Database.GetAllFieldNames(sParentTable, "panal");
                        if (aFieldNamesParent.Contains(sParentField))
                        {
                            // This is the same join as the pname block with the column names
                            // swapped. Blank pa_fcurr values are excluded, so a row with no value
                            // in that column is never reported as an orphan.
                            dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM panal child " +
                                                        "LEFT OUTER JOIN zxchg parent " +
                                                        "on child.pa_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.pa_fcurr != \"\") "
                                , "panal");

                            if (dr != null)
                            {
                                int iRowAttempts = 0;
                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError(
                                        "panal", dr
                                        , "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + dr["pa_fcurr"].ToKeyDisplayText() + "'"
                                        , "id", "Unique ID", (iRowAttempts == 0)
                                        );
                                    iRowAttempts++;
                                    if (iRowAttempts == 100000)
                                        // Avoid LogTableError limit constraint, if required.
                                        iRowAttempts = 0;
                                }

                                // The reader is closed once all orphan rows for zxchg have been
                                // logged.
                                dr.Close();
                                dr = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.panal,zxchg,Orphans");
                    }

                    // This end time is logged whenever the Orphan rule is on. It comes after both
                    // key blocks and is logged even when both were skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.panal,Orphans");
                }
            }

            // PHASE: End.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
