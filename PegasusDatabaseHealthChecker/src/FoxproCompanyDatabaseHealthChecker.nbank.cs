/*
 * Checks the nbank table of a FoxPro company database and reports each problem row through
 * HealthCheckerFeedback; when the table is absent it only opens and closes the phase. The single
 * method first builds three lists from the table's field names and the enabled rules: fields to
 * probe for unreadable values, date fields to test for very old dates, and fields with per-field
 * content checks. It then reads the rows once, stopping early on cancellation, and applies the
 * three lists in that order to each row. Afterwards it runs grouped queries for duplicate keys and
 * outer-join queries for rows whose keys have no match in nacnt or zxchg. Each stage is wrapped in
 * LogStartTime/LogEndTime calls with a named key, and the whole method in
 * LogPhaseStart/LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Runs all nbank checks in a fixed sequence: the row scan, then duplicates, then orphans.
        /// Each later stage re-tests HealthCheckerFeedback.Result.ProcessCancelled, so a
        /// cancellation during the row scan stops the later queries but still reaches LogPhaseEnd
        /// at the bottom. The field-name array read at the start decides which checks exist at all.
        /// A column missing from the table drops out of every list rather than causing a failed
        /// read, and no message is logged about the missing column.
        /// </summary>
        private void ValidateTable_nbank()
        {
            // The phase is opened before the existence test so that LogPhaseEnd at the end of the
            // method always has a matching start, even for a company that has no nbank table.
            HealthCheckerFeedback.LogPhaseStart("Table nbank", "nbank", "Banks");
            // When nbank is missing no check runs and nothing is reported as an error; the phase
            // is just opened and closed.
            if (Database.DoesTableExist("nbank"))
            {
                // Field names are fetched once and reused for every Contains and GetArrayIndex
                // lookup below. The ordinal keys built from GetArrayIndex rely on this array
                // listing the columns in the same order as the SELECT * of the row query.
                string[] allFieldNames = Database.GetAllFieldNames("nbank", "");
                // Fields in this list are read by name inside a try block only to see whether the
                // provider can convert the stored value. A failure is logged, and for an
                // InvalidOperationException the field is also excluded from the content checks for
                // that row. Only id and the numeric fields are ever added here.
                List<string> mandatoryFields = new List<string>();
                // Each block adds its field only when the readable-value rule is on and the column
                // exists. A table lacking some of these columns simply has fewer fields probed per
                // row.
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("id"))
                        mandatoryFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_fcdec"))
                        mandatoryFields.Add("nk_fcdec");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_recbal"))
                        mandatoryFields.Add("nk_recbal");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_curbal"))
                        mandatoryFields.Add("nk_curbal");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_ovrdrft"))
                        mandatoryFields.Add("nk_ovrdrft");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_lstrecl"))
                        mandatoryFields.Add("nk_lstrecl");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_lststno"))
                        mandatoryFields.Add("nk_lststno");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_lstchq"))
                        mandatoryFields.Add("nk_lstchq");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_lstpslp"))
                        mandatoryFields.Add("nk_lstpslp");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_reclnum"))
                        mandatoryFields.Add("nk_reclnum");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_recstfr"))
                        mandatoryFields.Add("nk_recstfr");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_recstto"))
                        mandatoryFields.Add("nk_recstto");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_recstln"))
                        mandatoryFields.Add("nk_recstln");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_reccfwd"))
                        mandatoryFields.Add("nk_reccfwd");
                }
                // nk_notice is the last of the fifteen probed fields. The count matters for the
                // progress messages below, because batchCounter advances once per probed field per
                // row, not once per row.
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldValueIsReadable))
                {
                    if (allFieldNames.Contains("nk_notice"))
                        mandatoryFields.Add("nk_notice");
                }
                // Each entry pairs a reader ordinal with the field name used in messages. The
                // ordinal is GetArrayIndex plus one because the row query selects RecNo() as its
                // first column, ahead of the table's own columns. For example, if datecreated is
                // at index 1 of allFieldNames, its value is read from reader ordinal 2.
                List<KeyValuePair<int, string>> checkDates = new List<KeyValuePair<int, string>>();
                // Date fields are registered here only under the pre-Opera-date rule. The
                // emptiness checks for datecreated and datemodified further down fall under a
                // separate rule and come from orderedFields instead.
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureNoPreOperaDatesExist))
                {
                    if (allFieldNames.Contains("datecreated"))
                        checkDates.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureNoPreOperaDatesExist))
                {
                    if (allFieldNames.Contains("datemodified"))
                        checkDates.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureNoPreOperaDatesExist))
                {
                    // nk_lststdt, nk_recldte and nk_recstdt get only this old-date test. They are
                    // not in orderedFields, so no emptiness or other content check ever runs on
                    // them.
                    if (allFieldNames.Contains("nk_lststdt"))
                        checkDates.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_lststdt") + 1, "nk_lststdt"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureNoPreOperaDatesExist))
                {
                    if (allFieldNames.Contains("nk_recldte"))
                        checkDates.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_recldte") + 1, "nk_recldte"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureNoPreOperaDatesExist))
                {
                    if (allFieldNames.Contains("nk_recstdt"))
                        checkDates.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_recstdt") + 1, "nk_recstdt"));
                }
                // This list fixes the order in which content checks run for each row, and so the
                // order of messages for one record. It follows the sequence written here, not the
                // physical column order. Fields are added whether or not any rule is enabled; the
                // switch below decides for each field which rule, if any, applies.
                List<KeyValuePair<int, string>> orderedFields = new List<KeyValuePair<int, string>>();
                // id gets the same +1 shift as the date entries, because every ordinal indexes the
                // reader whose first column is the RecNo() value.
                if (allFieldNames.Contains("id")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("nk_acnt")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_acnt") + 1, "nk_acnt"));
                if (allFieldNames.Contains("nk_desc")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_desc") + 1, "nk_desc"));
                if (allFieldNames.Contains("nk_sort")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_sort") + 1, "nk_sort"));
                if (allFieldNames.Contains("nk_number")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_number") + 1, "nk_number"));
                if (allFieldNames.Contains("nk_fcdec")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_fcdec") + 1, "nk_fcdec"));
                if (allFieldNames.Contains("nk_recbal")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_recbal") + 1, "nk_recbal"));
                if (allFieldNames.Contains("nk_curbal")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_curbal") + 1, "nk_curbal"));
                if (allFieldNames.Contains("nk_ovrdrft")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_ovrdrft") + 1, "nk_ovrdrft"));
                if (allFieldNames.Contains("nk_lstrecl")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_lstrecl") + 1, "nk_lstrecl"));
                if (allFieldNames.Contains("nk_lststno")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_lststno") + 1, "nk_lststno"));
                if (allFieldNames.Contains("nk_lstchq")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_lstchq") + 1, "nk_lstchq"));
                if (allFieldNames.Contains("nk_lstpslp")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_lstpslp") + 1, "nk_lstpslp"));
                if (allFieldNames.Contains("nk_reclnum")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_reclnum") + 1, "nk_reclnum"));
                if (allFieldNames.Contains("nk_recstfr")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_recstfr") + 1, "nk_recstfr"));
                if (allFieldNames.Contains("nk_recstto")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_recstto") + 1, "nk_recstto"));
                if (allFieldNames.Contains("nk_recstln")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_recstln") + 1, "nk_recstln"));
                if (allFieldNames.Contains("nk_reccfwd")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_reccfwd") + 1, "nk_reccfwd"));
                if (allFieldNames.Contains("nk_notice")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_notice") + 1, "nk_notice"));
                // nk_bic, nk_iban and nk_email are checked only for format, and only when they
                // hold text. A null or empty value in them is never reported.
                if (allFieldNames.Contains("nk_bic")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_bic") + 1, "nk_bic"));
                if (allFieldNames.Contains("nk_iban")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_iban") + 1, "nk_iban"));
                if (allFieldNames.Contains("nk_email")) orderedFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("nk_email") + 1, "nk_email"));
                // The row scan is skipped, reader included, only when no field qualifies for any
                // list. Because orderedFields ignores the rules, any table that has at least one
                // of the listed columns is scanned.
                if (mandatoryFields.Count > 0 || checkDates.Count > 0 || orderedFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start time is keyed for the invalid-values summary. The matching
                    // LogEndTime comes after the scan and runs even if no reader could be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nbank,Summary,Invalid values");
                    // RecNo() is selected first so every row carries its record number into
                    // LogTableError, and it is why all stored ordinals are shifted by one. A null
                    // reader means the query returned nothing usable; the scan is then skipped,
                    // but the end time is still logged.
                    System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nbank", "nbank", "");
                    if (reader != null)
                    {
                        // Despite its name, maxBatchSize here is a running batch number used in
                        // progress messages, not a size limit.
                        int maxBatchSize = 0;
                        // isFirstError is shared across all rows and all checks of the scan. It is
                        // true only until the first issue is logged through it, and then stays
                        // false for the rest of the scan. The old-date checks always pass true and
                        // leave it unchanged.
                        bool isFirstError = true;
                        int batchCounter = 0;
                        // Receives each probed value; the point of the read is whether the
                        // conversion throws.
                        string readerFieldValue = string.Empty;
                        // The cancel flag is tested before each Read, so a cancellation takes
                        // effect between rows, and the checks on the current row always finish.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // A new list is created for each row, so a field that failed on one
                            // record is still checked normally on the next one.
                            List<string> fieldsWithReadErrors = new List<string>();
                            foreach (string fieldName in mandatoryFields)
                            {
                                try
                                {
                                    // Reading by name through the indexer and calling ToString
                                    // makes the provider convert the stored value. An unreadable
                                    // value therefore surfaces here, inside the try, before any
                                    // content check touches it.
                                    readerFieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException invalidOpsException)
                                {
                                    // The provider's decimal conversion failure is recognised by
                                    // the start of its message and reported in plainer words, as a
                                    // value too large for the field. Any other
                                    // InvalidOperationException text is passed through unchanged.
                                    // The test is a case-sensitive prefix match on the provider's
                                    // wording.
                                    if (invalidOpsException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Cannot read value from 'nbank." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Cannot read value from 'nbank." + fieldName + "'. Reason: " + invalidOpsException.Message + ".", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                    // Recording the field makes the switch below skip it for this
                                    // row, so the same unreadable value is not read a second time
                                    // through GetDecimalSafe.
                                    fieldsWithReadErrors.Add(fieldName);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged with their own message, but
                                    // the field is not added to fieldsWithReadErrors. Its content
                                    // checks below therefore still run for this row.
                                    HealthCheckerFeedback.LogTableError("nbank", reader, "Cannot read value from 'nbank." + fieldName + "'. Reason: " + ex.Message + ".", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                    isFirstError = false;
                                }

                                // The counter moves once per probed field. With all fifteen fields
                                // present and 20,000 rows there are 300,000 probes, giving three
                                // batch messages. With no probed fields it never moves, and no
                                // batch message appears however many rows there are.
                                batchCounter++;
                                // Hitting exactly 100000 resets the counter to zero, so messages
                                // appear after 100,000, 200,000 and so on probes, numbered 1, 2, 3
                                // by maxBatchSize.
                                if (batchCounter == 100000)
                                {
                                    maxBatchSize++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", maxBatchSize));
                                    batchCounter = 0;
                                }
                            }
                            // Runs for every registered date field whether or not the field was
                            // probed. Null dates are skipped, so a blank date is never treated as
                            // old.
                            foreach (KeyValuePair<int, string> fieldDate in checkDates)
                            {
                                if (!reader.IsDBNull(fieldDate.Key))
                                {
                                    // Dates before 1899 fall into two bands: years up to 1752 are
                                    // errors, and years 1753 to 1898 are warnings. From 1899
                                    // onwards a date passes. For example, 15/06/1700 is an error,
                                    // 01/01/1850 a warning, and 01/01/1899 produces nothing. The
                                    // value is read a second time into toDate for the message.
                                    if (reader.GetDateTime(fieldDate.Key).Year < 1899)
                                    {
                                        DateTime toDate = reader.GetDateTime(fieldDate.Key);
                                        // These issues identify the row by id with the label
                                        // Unique ID, rather than by the bank account and cost
                                        // centre pair used elsewhere in the scan.
                                        if (toDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("nbank", reader, "Invalid date '" + toDate.ToString("dd/MM/yyyy") + "' in field '" + fieldDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("nbank", reader, "Suspect date '" + toDate.ToString("dd/MM/yyyy") + "' in field '" + fieldDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // A record counts as deleted when state reads as the text 2. The
                            // field-name guard is needed because reader["state"] by name would
                            // fail on a table without that column. The flag matters only to the
                            // six emptiness checks, which then report a warning instead of an
                            // error.
                            bool isRecordDeleted = (allFieldNames.Contains("state")) && (reader["state"].ToString() == "2");
                            // Fields are visited in orderedFields order. A field absent from the
                            // table was never added, so the switch never asks the reader for a
                            // column it lacks.
                            foreach (KeyValuePair<int, string> orderedField in orderedFields)
                            {
                                // Fields whose probe threw an InvalidOperationException are
                                // skipped for this row. Only id and the numeric fields can appear
                                // in that list, so text and date cases always run.
                                if (!fieldsWithReadErrors.Contains(orderedField.Value))
                                {
                                    // The cases fall into three kinds. The first six fields get
                                    // emptiness checks, the text fields get pattern checks, and
                                    // the numeric fields get lower and upper bound checks. The
                                    // three date-only fields never reach this switch.
                                    switch (orderedField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsPopulated))
                                            {
                                                // Null always counts as empty. A zero id counts as
                                                // empty only outside the pre-migration check, where
                                                // zero ids are accepted; the duplicate-id query
                                                // further down is skipped under the same flag.
                                                if (reader.IsDBNull(orderedField.Key) || (reader.GetDecimalSafe(orderedField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Empty fields on deleted records are downgraded to
                                                    // warnings, with the same message text as the error.
                                                    if (isRecordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.id' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Field 'nbank.id' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsPopulated))
                                            {
                                                // A date equal to VariantBlankDate is treated like a
                                                // null, so a placeholder blank date is reported as
                                                // empty just as a missing one is.
                                                if (reader.IsDBNull(orderedField.Key) || reader.GetDateTime(orderedField.Key) == VariantBlankDate)
                                                {
                                                    if (isRecordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.datecreated' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Field 'nbank.datecreated' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsPopulated))
                                            {
                                                // Same rule as datecreated: null or VariantBlankDate
                                                // counts as empty, and on a deleted record the issue
                                                // is a warning.
                                                if (reader.IsDBNull(orderedField.Key) || reader.GetDateTime(orderedField.Key) == VariantBlankDate)
                                                {
                                                    if (isRecordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.datemodified' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Field 'nbank.datemodified' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsPopulated))
                                            {
                                                // A state of zero counts as empty as well as null;
                                                // the value is read through GetInt16Safe.
                                                if (reader.IsDBNull(orderedField.Key) || (reader.GetInt16Safe(orderedField.Key) == 0))
                                                {
                                                    if (isRecordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.state' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Field 'nbank.state' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nk_acnt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsPopulated))
                                            {
                                                // An empty string from GetStringSafe counts as empty
                                                // along with null; any other text, as GetStringSafe
                                                // returns it, passes.
                                                if (reader.IsDBNull(orderedField.Key) || reader.GetStringSafe(orderedField.Key) == "")
                                                {
                                                    if (isRecordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.nk_acnt' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Field 'nbank.nk_acnt' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nk_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsPopulated))
                                            {
                                                // nk_desc uses the same null-or-empty-string test as
                                                // nk_acnt.
                                                if (reader.IsDBNull(orderedField.Key) || reader.GetStringSafe(orderedField.Key) == "")
                                                {
                                                    if (isRecordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.nk_desc' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Field 'nbank.nk_desc' value is empty but should have a value", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                            break;
                                        case "nk_sort":
                                            // Format checks only ever log warnings and do not look
                                            // at deleted status. Null and empty values are skipped
                                            // here and never fail a pattern.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsInRequiredFormat))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    string readerValue = reader.GetStringSafe(orderedField.Key);
                                                    // The pattern has no anchors, so any value
                                                    // containing two digits, a hyphen, two digits, a
                                                    // hyphen and two digits somewhere in it passes. For
                                                    // example, 12-34-56 and 12-34-567 both match, while
                                                    // 123456 does not.
                                                    if (!String.IsNullOrEmpty(readerValue) && !Regex.IsMatch(readerValue, @"[0-9]{2}-[0-9]{2}-[0-9]{2}"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.nk_sort' value '" + readerValue + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_number":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsInRequiredFormat))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    string readerValue = reader.GetStringSafe(orderedField.Key);
                                                    // Accepts exactly eight digits, optionally followed
                                                    // by one more digit or a single space. For example,
                                                    // 12345678, 123456789 and '12345678 ' pass, while
                                                    // 1234567 and 1234567890 fail. The lazy marker after
                                                    // {8} does not change the count.
                                                    if (!String.IsNullOrEmpty(readerValue) && !Regex.IsMatch(readerValue, @"^(\d){8}?[\d ]?$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.nk_number' value '" + readerValue + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_fcdec":
                                            // The lower bound falls under the within-range rule
                                            // and the upper bound under the expected-length rule,
                                            // so either can be switched off on its own. In both, a
                                            // zero value is skipped whatever the bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMinValue = (decimal)0;
                                                    // The comparison itself is done by FieldValueIsLess
                                                    // on the reader at the field's ordinal; readerValue
                                                    // serves only the zero test and the message text.
                                                    // nk_fcdec must lie from 0 to 9, so -1 is an error.
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    // Upper bound 9: a stored 10 is reported as an
                                                    // error, 9 is not.
                                                    decimal toMaxValue = 9;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_recbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    // nk_recbal, nk_curbal and nk_reccfwd share the
                                                    // bounds -999999999999 and 9999999999999. In every
                                                    // numeric pair in this switch, the negative bound
                                                    // has one nine fewer than the positive bound.
                                                    decimal toMinValue = -999999999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_recbal' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    // A value of 10000000000000, one more than this
                                                    // bound, would be logged as an error; 9999999999999
                                                    // passes.
                                                    decimal toMaxValue = 9999999999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_recbal' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_curbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    // nk_curbal uses the same bounds and the same two
                                                    // rules as nk_recbal.
                                                    decimal toMinValue = -999999999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_curbal' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 9999999999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_curbal' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_ovrdrft":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    // nk_ovrdrft is one digit narrower than the
                                                    // balances, from -99999999999 up to 999999999999.
                                                    decimal toMinValue = -99999999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_ovrdrft' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 999999999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_ovrdrft' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_lstrecl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    // nk_lstrecl, nk_lstchq, nk_lstpslp, nk_reclnum and
                                                    // nk_recstln all use -99999 to 999999. For example,
                                                    // -100000 and 1000000 are reported, while -99999 and
                                                    // 999999 pass.
                                                    decimal toMinValue = -99999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_lstrecl' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_lstrecl' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_lststno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    // nk_lststno, nk_recstfr and nk_recstto use -9999999
                                                    // to 99999999. For example, -10000000 is reported
                                                    // under the within-range rule, and 100000000 under
                                                    // the expected-length rule.
                                                    decimal toMinValue = -9999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_lststno' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 99999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_lststno' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_lstchq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMinValue = -99999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_lstchq' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_lstchq' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_lstpslp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMinValue = -99999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_lstpslp' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_lstpslp' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_reclnum":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMinValue = -99999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_reclnum' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_reclnum' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_recstfr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMinValue = -9999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_recstfr' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 99999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_recstfr' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_recstto":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMinValue = -9999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_recstto' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 99999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_recstto' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_recstln":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMinValue = -99999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_recstln' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_recstln' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_reccfwd":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMinValue = -999999999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_reccfwd' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 9999999999999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_reccfwd' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_notice":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordContainsWithinRange))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    // nk_notice has the narrowest range, -99 to 999;
                                                    // -100 and 1000 are reported.
                                                    decimal toMinValue = -99m;
                                                    if (readerValue != 0 && reader.FieldValueIsLess(orderedField.Key, toMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_notice' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureRecordIsWithinExpectedLength))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    decimal readerValue = reader.GetDecimalSafe(orderedField.Key);
                                                    decimal toMaxValue = 999m;
                                                    if (readerValue != 0 && reader.FieldValueIsGreater(orderedField.Key, toMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nbank", reader, string.Format("Field 'nbank.nk_notice' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", readerValue), "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_bic":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsInRequiredFormat))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    string readerValue = reader.GetStringSafe(orderedField.Key);
                                                    // The pattern requires six capitals, then one of A-Z
                                                    // or 2-9, then one of A-N, P-Z or 0-9, then an
                                                    // optional block of exactly three capitals or
                                                    // digits, then trailing spaces only. For example,
                                                    // ABCDGB2L and 'ABCDGB2LXXX   ' pass. Lower-case
                                                    // letters fail, and so does a ten-character value.
                                                    if (!String.IsNullOrEmpty(readerValue) && !Regex.IsMatch(readerValue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.nk_bic' value '" + readerValue + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_iban":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsInRequiredFormat))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    string readerValue = reader.GetStringSafe(orderedField.Key);
                                                    // The pattern requires two capitals, two digits,
                                                    // then 1 to 30 letters or digits, then trailing
                                                    // spaces only. Only the shape is tested; no
                                                    // check-digit arithmetic runs. For example,
                                                    // GB00ABCD1234 passes, while gb00ABCD1234 or a value
                                                    // with an inner space fails.
                                                    if (!String.IsNullOrEmpty(readerValue) && !Regex.IsMatch(readerValue, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.nk_iban' value '" + readerValue + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nk_email":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EnsureFieldIsInRequiredFormat))
                                            {
                                                if (!reader.IsDBNull(orderedField.Key))
                                                {
                                                    string readerValue = reader.GetStringSafe(orderedField.Key);
                                                    if (!String.IsNullOrEmpty(readerValue) && !Regex.IsMatch(readerValue, @"^(?=.{6,60}$)([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\-])([A-Za-z0-9.\-])*[.][A-Za-z.]{2,6}\s*$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nbank", reader, "Field 'nbank.nk_email' value '" + readerValue + "' does not match the expected pattern for this field", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it ran out of rows or
                        // was stopped by a cancellation.
                        reader.Close(); reader = null;
                    }
                    // Logged even when GetDataReader returned null, so the start time above always
                    // gets its end time.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,Summary,Invalid values");
                }
                // Duplicate checks run as grouped queries after the scan rather than per row, and
                // they cover every row the query returns regardless of state.
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureNoDuplicateRecordsExist))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nbank,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (allFieldNames.Contains("nk_acnt") && allFieldNames.Contains("nk_cntr"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Groups on the pair nk_acnt, nk_cntr. Each returned row is one
                            // duplicated key with its count, not one row per duplicate record, so
                            // three records sharing a key produce one error.
                            System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT nk_acnt, nk_cntr, count(*) FROM nbank GROUP BY nk_acnt, nk_cntr HAVING count(*) > 1", "nbank", "");
                            if (reader != null)
                            {
                                int maxBatchSize = 0;
                                // This loop has no cancellation test, so once started it reports
                                // every duplicated group.
                                while (reader.Read())
                                {
                                    // The last argument is true for the first group and again
                                    // after every 100,000 groups, because maxBatchSize wraps to
                                    // zero at that count. GetExpression is given the same
                                    // pipe-separated key list as the identifying field argument.
                                    HealthCheckerFeedback.LogTableError("nbank", reader, "Duplicate values '" + reader.GetExpression("nk_acnt|nk_cntr") + "' found in 'nk_acnt|nk_cntr'. This should be unique.", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", maxBatchSize == 0);
                                    maxBatchSize++;
                                    if (maxBatchSize == 100000) maxBatchSize = 0;
                                }
                                reader.Close(); reader = null;
                            }
                        }
                        // The id uniqueness check is skipped in a pre-migration check, consistent
                        // with the id emptiness case accepting zero ids there. Otherwise it runs
                        // only if the process has not been cancelled.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        {
                            if (allFieldNames.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM nbank GROUP BY id HAVING count(*) > 1", "nbank", "");
                                if (reader != null)
                                {
                                    int maxBatchSize = 0;
                                    while (reader.Read())
                                    {
                                        // Duplicate ids are identified by id with the label Id,
                                        // not by account and cost centre.
                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", maxBatchSize == 0);
                                        maxBatchSize++;
                                        if (maxBatchSize == 100000) maxBatchSize = 0;
                                    }
                                    reader.Close(); reader = null;
                                }
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,Summary,Duplicates");
                }
                // Orphan checks look for nbank rows whose key has no parent row, using one LEFT
                // OUTER JOIN query per parent table. Each parent query has its own cancellation
                // test and requires the key fields to exist on both sides.
                if (DoCheckRule(HealthCheckerRuleTypes.EnsureNoOrphanedRecordsExist))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (allFieldNames.Contains("nk_acnt") && allFieldNames.Contains("nk_cntr"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.nbank,nacnt,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Reads the parent table's field names, passing nbank as the second
                            // argument. The join runs only if the parent has both key columns;
                            // otherwise only the start and end times are logged.
                            string[] keyFiedNames = Database.GetAllFieldNames("nacnt", "nbank");
                            if (keyFiedNames.Contains("na_acnt") && keyFiedNames.Contains("na_cntr"))
                            {
                                // Joins on the combined strings nk_acnt+nk_cntr and
                                // na_acnt+na_cntr, using FoxPro's exact == comparison; a row
                                // survives IsNull only when no parent matched. Rows where both
                                // child key fields are empty strings are excluded. For example, a
                                // child with nk_acnt 1200 and nk_cntr A1 needs a parent whose
                                // na_acnt+na_cntr gives the same combined string.
                                System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM nbank child LEFT OUTER JOIN nacnt parent on child.nk_acnt+child.nk_cntr == parent.na_acnt+parent.na_cntr where IsNull(parent.na_acnt) and (child.nk_acnt != \"\" or child.nk_cntr != \"\") ", "nbank", "");
                                if (reader != null)
                                {
                                    int batchRecordCounter = 0;
                                    while (reader.Read())
                                    {
                                        // Each orphan is reported with both foreign-key values
                                        // formatted by ToKeyDisplayText and joined by a pipe. The
                                        // same 100,000-row wrap of batchRecordCounter decides the
                                        // last argument.
                                        HealthCheckerFeedback.LogTableError("nbank", reader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + reader["nk_acnt"].ToKeyDisplayText() + "|" + reader["nk_cntr"].ToKeyDisplayText() + "'", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", batchRecordCounter == 0);
                                        batchRecordCounter++;
                                        if (batchRecordCounter == 100000) batchRecordCounter = 0;
                                    }
                                    reader.Close(); reader = null;
                                }
                            }
                            // Closes the nacnt timing inside the guard that opened it, so nothing
                            // is logged under this key when nk_acnt or nk_cntr is missing.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,nacnt,Orphans");
                        }
                        // Cancellation is checked again, so a cancel during the nacnt lookup stops
                        // the currency lookup.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        {
                            if (allFieldNames.Contains("nk_fcurr"))
                            {
                                HealthCheckerFeedback.LogStartTime("DHC.Table.nbank,zxchg,Orphans");
                                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                                string[] keyFiedNames = Database.GetAllFieldNames("zxchg", "nbank");
                                if (keyFiedNames.Contains("xc_curr"))
                                {
                                    // A non-empty nk_fcurr with no equal xc_curr in zxchg is
                                    // reported. An empty nk_fcurr is excluded by the where clause
                                    // and never counts as an orphan.
                                    System.Data.OleDb.OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM nbank child LEFT OUTER JOIN zxchg parent on child.nk_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.nk_fcurr != \"\") ", "nbank", "");
                                    if (reader != null)
                                    {
                                        int batchRecordCounter = 0;
                                        while (reader.Read())
                                        {
                                            // The row is still identified by nk_acnt|nk_cntr,
                                            // while the broken key nk_fcurr appears only in the
                                            // message text.
                                            HealthCheckerFeedback.LogTableError("nbank", reader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + reader["nk_fcurr"].ToKeyDisplayText() + "'", "nk_acnt|nk_cntr", "Bank Account|Cost Centre", batchRecordCounter == 0);
                                            batchRecordCounter++;
                                            if (batchRecordCounter == 100000) batchRecordCounter = 0;
                                        }
                                        reader.Close(); reader = null;
                                    }
                                }
                                HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,zxchg,Orphans");
                            }
                        }
                    }
                    // Logs an end time under the overall orphan key once both lookups have run or
                    // been skipped, including after a cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nbank,Orphans");
                }
            }
            // Paired with LogPhaseStart at the top. It is reached whether or not nbank exists and
            // whether or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
