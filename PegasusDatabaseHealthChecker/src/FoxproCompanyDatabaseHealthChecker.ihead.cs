/*
 * Checks the ihead table in three passes and reports each problem through HealthCheckerFeedback. A
 * row-by-row pass looks for unreadable, out-of-range, unrecognized, blank and very old values. A
 * grouped pass looks for repeated ih_doc and id keys. Join passes look for rows whose keys have no
 * parent in cware, sname, dmsproj or dmcont. Column lists are built from the table's real field
 * names first, so a column the table lacks is never read. Each pass is gated by DoCheckRule and by
 * HealthCheckerFeedback.Result.ProcessCancelled, and LogPhaseStart/LogPhaseEnd bracket the whole
 * method even when the table is absent.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every ihead check on the current Database in a fixed order: invalid values, then
        /// duplicates, then orphans. It returns nothing and reports only through
        /// HealthCheckerFeedback, so its result is the set of errors, warnings, phase messages and
        /// timing entries it logs. Each pass opens its own reader and closes it before the next
        /// pass, so at most one reader from this method is open at a time.
        /// </summary>
        private void ValidateTable_ihead()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd is the last
            // statement of the method and sits outside the table-exists test, so the pair is
            // logged even when ihead is missing. Any new early return placed between them would
            // leave the phase open.
            HealthCheckerFeedback.LogPhaseStart("Table ihead", "ihead", "Headers");

            // All checks depend on the table being present. When it is absent, nothing is read and
            // the method goes straight to LogPhaseEnd, so a missing ihead produces no errors from
            // this method.
            if (Database.DoesTableExist("ihead"))
            {
                // Get all field names in the table
                string[] headerList = Database.GetAllFieldNames("ihead");
    
                
                // Check for non-nullable fields
                var fieldList02 = new System.Collections.Generic.List<string>();
    
                // fieldList02 holds the columns that are read through the reader's string indexer
                // inside a try block, so values the provider cannot convert are caught and
                // reported per field. The rule test is repeated for every field. When
                // CheckForNonNullableFields is off, the list stays empty and no per-field read is
                // attempted. A column is added only if headerList contains it, so older table
                // layouts simply skip the missing names.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("id"))
                    fieldList02.Add("id");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_sdis1"))
                    fieldList02.Add("ih_sdis1");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_sdis2"))
                    fieldList02.Add("ih_sdis2");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_odisc"))
                    fieldList02.Add("ih_odisc");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_exvat"))
                    fieldList02.Add("ih_exvat");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_vat"))
                    fieldList02.Add("ih_vat");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_sdays1"))
                    fieldList02.Add("ih_sdays1");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_sdays2"))
                    fieldList02.Add("ih_sdays2");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_samnt1"))
                    fieldList02.Add("ih_samnt1");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_samnt2"))
                    fieldList02.Add("ih_samnt2");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_overval"))
                    fieldList02.Add("ih_overval");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_priorty"))
                    fieldList02.Add("ih_priorty");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_dcontr"))
                    fieldList02.Add("ih_dcontr");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_fcdec"))
                    fieldList02.Add("ih_fcdec");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_fcrate"))
                    fieldList02.Add("ih_fcrate");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_editx"))
                    fieldList02.Add("ih_editx");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_edivn"))
                    fieldList02.Add("ih_edivn");
    
                // ih_contid is read here for readability only. It has no entry in fieldList01, so
                // no range or empty test is applied to it in the row pass. Its only other check is
                // the dmcont orphan join near the end of the method.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_contid"))
                    fieldList02.Add("ih_contid");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_ownerid"))
                    fieldList02.Add("ih_ownerid");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_origin"))
                    fieldList02.Add("ih_origin");
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNonNullableFields) && headerList.Contains("ih_said"))
                    fieldList02.Add("ih_said");
    
                // Get all date fields to check for invalid dates
                var fieldList03 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
    
                // fieldList03 pairs each date column with its reader ordinal. The row query
                // selects RecNo() as recno ahead of every table column, so a zero-based position
                // in headerList is one less than the reader ordinal. For example, a column at
                // headerList position 0 is read at ordinal 1. Entries are added only when
                // CheckForInvalidValues is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("datecreated"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("datecreated") + 1, "datecreated"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("datemodified"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("datemodified") + 1, "datemodified"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_date"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_date") + 1, "ih_date"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_prodate"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_prodate") + 1, "ih_prodate"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_quodate"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_quodate") + 1, "ih_quodate"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_credate"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_credate") + 1, "ih_credate"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_invdate"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_invdate") + 1, "ih_invdate"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_deldate"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_deldate") + 1, "ih_deldate"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_orddate"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_orddate") + 1, "ih_orddate"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_due"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_due") + 1, "ih_due"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_scontr"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_scontr") + 1, "ih_scontr"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_econtr"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_econtr") + 1, "ih_econtr"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_taxpoin"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_taxpoin") + 1, "ih_taxpoin"));
    
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues) && headerList.Contains("ih_validto"))
                    fieldList03.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_validto") + 1, "ih_validto"));
    
                // Get all non-nullable fields to check for empty values
                var fieldList01 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
    
                // Unlike the two lists above, fieldList01 is filled without any rule test. The
                // rules are checked per field inside the switch on every row instead. As a result,
                // this list is non-empty whenever any listed column exists, which alone is enough
                // to start the row scan at the test below even when every rule is switched off.
                if (headerList.Contains("id"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("id") + 1, "id"));
    
                if (headerList.Contains("datecreated"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("datecreated") + 1, "datecreated"));
    
                if (headerList.Contains("datemodified"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("datemodified") + 1, "datemodified"));
    
                // The state column is both checked here for a non-zero value and used on every row
                // to decide whether blank compulsory fields are reported as warnings or errors.
                if (headerList.Contains("state"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("state") + 1, "state"));
    
                if (headerList.Contains("ih_doc"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_doc") + 1, "ih_doc"));
    
                if (headerList.Contains("ih_account"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_account") + 1, "ih_account"));
    
                // ih_ignore gets no empty-value test in the switch. Its only check is the
                // code-list test under CheckForCodeFieldUnrecognizedValues, where an empty string
                // counts as a recognized code.
                if (headerList.Contains("ih_ignore"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_ignore") + 1, "ih_ignore"));
    
                if (headerList.Contains("ih_sdis1"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_sdis1") + 1, "ih_sdis1"));
    
                if (headerList.Contains("ih_sdis2"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_sdis2") + 1, "ih_sdis2"));
    
                if (headerList.Contains("ih_odisc"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_odisc") + 1, "ih_odisc"));
    
                if (headerList.Contains("ih_exvat"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_exvat") + 1, "ih_exvat"));
    
                if (headerList.Contains("ih_vat"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_vat") + 1, "ih_vat"));
    
                if (headerList.Contains("ih_sdays1"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_sdays1") + 1, "ih_sdays1"));
    
                if (headerList.Contains("ih_sdays2"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_sdays2") + 1, "ih_sdays2"));
    
                if (headerList.Contains("ih_samnt1"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_samnt1") + 1, "ih_samnt1"));
    
                if (headerList.Contains("ih_samnt2"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_samnt2") + 1, "ih_samnt2"));
    
                if (headerList.Contains("ih_overval"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_overval") + 1, "ih_overval"));
    
                // ih_docstat is the only field in the switch that gets both a code-list test and a
                // compulsory empty-value test.
                if (headerList.Contains("ih_docstat"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_docstat") + 1, "ih_docstat"));
    
                if (headerList.Contains("ih_priorty"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_priorty") + 1, "ih_priorty"));
    
                // ih_prtstat gets only a code-list test, and that list does not include an empty
                // value.
                if (headerList.Contains("ih_prtstat"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_prtstat") + 1, "ih_prtstat"));
    
                if (headerList.Contains("ih_dcontr"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_dcontr") + 1, "ih_dcontr"));
    
                if (headerList.Contains("ih_fcdec"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_fcdec") + 1, "ih_fcdec"));
    
                if (headerList.Contains("ih_fcrate"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_fcrate") + 1, "ih_fcrate"));
    
                if (headerList.Contains("ih_editx"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_editx") + 1, "ih_editx"));
    
                if (headerList.Contains("ih_edivn"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_edivn") + 1, "ih_edivn"));
    
                if (headerList.Contains("ih_origin"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_origin") + 1, "ih_origin"));
    
                if (headerList.Contains("ih_said"))
                    fieldList01.Add(new System.Collections.Generic.KeyValuePair<int, string>(headerList.GetArrayIndex("ih_said") + 1, "ih_said"));
    
                // The row scan is opened only if at least one list has a column to inspect.
                // Because fieldList01 ignores the rules, in practice this test fails only when the
                // table has none of the listed columns at all.
                if (fieldList02.Count > 0 || fieldList03.Count > 0 || fieldList01.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end timing labels must match exactly; the end label is logged
                    // after the reader block. The query returns recno first and then every ihead
                    // column, which is why the ordinals stored in fieldList01 and fieldList03 are
                    // one higher than the header positions.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,Summary,Invalid values");
    
                    // The data to be health checked
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ihead", "ihead");

                    // GetDataReader can return null, and in that case the whole row scan is
                    // skipped without any report. The LogEndTime below is still written, so the
                    // timing pair stays balanced.
                    if (dataReader != null)
                    {
                        // checkCount counts individual field reads in the fieldList02 loop, not
                        // rows. Its only effect is to pace the batch progress messages.
                        int checkCount = 0;
                        // firstError starts true and becomes false after the first error or
                        // warning raised from the read, range, code or empty checks. It is passed
                        // as the last argument of each LogTableError and LogTableWarning, so only
                        // the first report of the scan gets true. The date checks pass true on
                        // every call instead.
                        bool firstError = true;
                        // batch numbers the progress messages, starting at 1 for the first message
                        // because it is incremented before logging.
                        int batch = 0;
                        String str = string.Empty;
    
                        // Cancellation is tested before each row is read. Once it is set, the
                        // current row finishes all of its checks, no further row is read, and the
                        // reader is then closed as usual.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // This list is created fresh for each row, so a field that could not
                            // be read on one row is still checked on the next row.
                            var failFieldList01 = new System.Collections.Generic.List<string>();
                            // Each field is read through the string indexer so that any conversion
                            // failure in the provider surfaces as an exception here, before the
                            // typed getters in the switch touch the same column.
                            foreach (var field in fieldList02)
                            {
                                // The converted text in str is not inspected. The read succeeds or
                                // throws, and only a throw leads to a report.
                                try
                                {
                                    str = dataReader[field].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The decision rests on the start of the exception message, so
                                    // a provider that words this failure differently falls to the
                                    // second branch, which quotes the message text. Both branches
                                    // report an error keyed on ih_doc under the label Document
                                    // Number.
                                    if(e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ihead", dataReader, "Cannot read value from 'ihead." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ih_doc", "Document Number", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("ihead", dataReader, "Cannot read value from 'ihead." + field + "'. Reason: " + e.Message + ".", "ih_doc", "Document Number", firstError);
    
                                    // Only this InvalidOperationException path marks the field as
                                    // failed. The switch below then skips every check for that
                                    // field on this row, so a field whose value could not be read
                                    // is reported once rather than failing again in
                                    // GetDecimalSafe.
                                    failFieldList01.Add(field);
                                    firstError = false;
                                }
                                catch (Exception e)
                                {
                                // Any other exception is also logged as an error. However, the
                                // field is not added to failFieldList01, so the later checks for
                                // it still run on this row.
                                HealthCheckerFeedback.LogTableError("ihead", dataReader, "Cannot read value from 'ihead." + field + "'. Reason: " + e.Message + ".", "ih_doc", "Document Number", firstError);
                                    firstError = false;
                                }

                                // Example of the pacing: with 20 columns in fieldList02, the
                                // counter reaches 100000 after 5000 rows, so a batch message is
                                // logged roughly every 5000 rows. With an empty fieldList02 the
                                // counter never moves and no batch message is logged.
                                checkCount++;
                                // Resetting to zero rather than taking a remainder keeps the
                                // counter from overflowing on very large tables. Batch n is
                                // therefore announced after n × 100000 field reads.
                                if (checkCount == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    checkCount = 0;
                                }
                            }

                            // The date checks run for every row regardless of firstError and are
                            // independent of failFieldList01, since date columns are never in
                            // fieldList02.
                            foreach (var field in fieldList03)
                            {
                                // A null date is skipped. Dates from 1899 onward pass with no
                                // report. Only earlier years reach the block, where the value is
                                // read again into theDate for the message.
                                if (!dataReader.IsDBNull(field.Key) && dataReader.GetDateTime(field.Key).Year < 1899)
                                {
                                    // Check if the the date stored falls within a valid range for BTRV
                                    DateTime theDate = dataReader.GetDateTime(field.Key);
                                    // Two tiers: a year before 1753 is an error, and 1753 to 1898
                                    // is a warning. For example, 01/01/1700 gives an error,
                                    // 15/06/1850 gives a warning, and 01/01/1899 gives nothing.
                                    // Both reports are keyed on id under the label Unique ID
                                    // rather than on ih_doc.
                                    if (theDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Invalid date '{theDate.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Suspect date '{theDate.ToString("dd/MM/yyyy")}' in field '{field.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
    
                            // When the row's state reads as "2", every blank compulsory field on
                            // that row is reported as a warning instead of an error. The
                            // headerList test short-circuits first, so a table without a state
                            // column never reads it, and all blank values are then errors.
                            bool nonErrorCondition = headerList.Contains("state") && dataReader["state"].ToString() == "2";
                            // Report blank values in non-nullable fields
                            foreach (var field in fieldList01)
                            {
                                // Skip checking field if the check for it failed
                                if (!failFieldList01.Contains(field.Value))
                                {
    
                                // The switch picks the checks for each field by name: some fields
                                // get a compulsory empty test, some a code list, some a numeric
                                // range, and ih_docstat and ih_origin get two kinds. A name in
                                // fieldList01 with no case falls to default and is not checked.
                                // Every case re-tests its own rule, so each check can be switched
                                // off on its own.
                                switch (field.Value)
                                {
                                    case "id":
                                        // The compulsory-field cases all share this pattern: the
                                        // rule test, then an empty test for the field's type, then
                                        // a warning or an error chosen by nonErrorCondition.
                                        // firstError is cleared after either kind of report.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCompulsoryFieldEmptyValues))
                                        {
                                            // && binds tighter than ||, so the test reads as null
                                            // OR (zero AND not pre-migration). A null id is always
                                            // reported, while an id of 0 is reported only outside
                                            // a pre-migration check. The duplicate-id pass below
                                            // is skipped in the pre-migration case by the same
                                            // flag.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                if(nonErrorCondition)
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, "Field 'ihead.id' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Field 'ihead.id' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCompulsoryFieldEmptyValues))
                                        {
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate, a member of this class, so a
                                            // stored placeholder date is treated the same as a
                                            // missing one. The datemodified case below uses the
                                            // same test.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if(nonErrorCondition)
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, "Field 'ihead.datecreated' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Field 'ihead.datecreated' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCompulsoryFieldEmptyValues))
                                        {
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if(nonErrorCondition)
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, "Field 'ihead.datemodified' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Field 'ihead.datemodified' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCompulsoryFieldEmptyValues))
                                        {
                                            // state is read as a 16-bit integer, and 0 counts as
                                            // empty in the same way as null. A row whose state is
                                            // 2 still passes this test, since nonErrorCondition
                                            // only changes how the blank fields are reported.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if(nonErrorCondition)
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, "Field 'ihead.state' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Field 'ihead.state' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "ih_doc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCompulsoryFieldEmptyValues))
                                        {
                                            // Only a null or an empty string counts as empty for
                                            // the character keys ih_doc and ih_account. Whether
                                            // padded spaces are trimmed depends on GetStringSafe,
                                            // whose result is compared to "" exactly.
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == "")
                                            {
                                                if(nonErrorCondition)
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, "Field 'ihead.ih_doc' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Field 'ihead.ih_doc' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "ih_account":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCompulsoryFieldEmptyValues))
                                        {
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == "")
                                            {
                                                if(nonErrorCondition)
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, "Field 'ihead.ih_account' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Field 'ihead.ih_account' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "ih_ignore":
                                        // Code-list checks report warnings only, never errors, and
                                        // a null value is not tested at all.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCodeFieldUnrecognizedValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                String value = dataReader.GetStringSafe(field.Key);
                                                // The comparison is exact and case-sensitive, so a
                                                // lower-case "a" or a padded value such as "A "
                                                // counts as unrecognized unless GetStringSafe
                                                // changes it. An empty string is in the accepted set
                                                // here, unlike in ih_docstat and ih_prtstat.
                                                if (value != "" && value != "A" && value != "D" && value != "E" && value != "H"
                                                    && value != "M" && value != "N" && value != "Q" && value != "W"
                                                    && value != "Y")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'ihead.{field.Value}'. Recognized codes are '[Empty], A, D, E, H, M, N, Q, W, Y'", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_sdis1":
                                        // Each numeric field gets a separate minimum test and
                                        // maximum test, each with its own rule. Both tests read
                                        // the value again through GetDecimalSafe, so a field whose
                                        // read failed in the fieldList02 loop has already been
                                        // excluded above rather than here.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-9999);
                                                // A value of exactly 0 is never range-checked, so
                                                // zero always passes even when it lies outside the
                                                // range, as it cannot here. The comparison itself is
                                                // done by FieldValueIsLess on the reader column
                                                // against minValue. The decimal read into value
                                                // serves only for the zero test and for the text of
                                                // the message.
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_sdis1' value '{value}' is less than the expected minimum value '-9999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        // For ih_sdis1, ih_sdis2 and ih_odisc the accepted band is
                                        // -9999 to 99999. For example, 100000 produces a warning
                                        // and -10000 produces a warning.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(99999);
                                                // These three discount fields report warnings
                                                // ("expected" range). Fields whose messages say
                                                // "allowed" report errors instead, as the later
                                                // cases show.
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_sdis1' value '{value}' is greater than the expected maximum value '99999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_sdis2":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-9999);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_sdis2' value '{value}' is less than the expected minimum value '-9999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(99999);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_sdis2' value '{value}' is greater than the expected maximum value '99999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_odisc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-9999);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_odisc' value '{value}' is less than the expected minimum value '-9999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(99999);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_odisc' value '{value}' is greater than the expected maximum value '99999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_exvat":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                // The long overload of the Decimal constructor is
                                                // needed because -99999999999 exceeds the int range.
                                                // The int overload is enough for the smaller limits
                                                // such as -9999.
                                                Decimal minValue = new Decimal(-99999999999L);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_exvat' value '{value}' is less than the expected minimum value '-99999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                // The accepted band for the money fields ih_exvat,
                                                // ih_vat, ih_samnt1, ih_samnt2 and ih_overval is
                                                // -99999999999 (eleven nines) to 999999999999
                                                // (twelve nines). So -100000000000 produces a
                                                // warning while 100000000000 passes. Out-of-range
                                                // values here are warnings.
                                                Decimal maxValue = new Decimal(999999999999L);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_exvat' value '{value}' is greater than the expected maximum value '999999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_vat":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-99999999999L);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_vat' value '{value}' is less than the expected minimum value '-99999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(999999999999L);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_vat' value '{value}' is greater than the expected maximum value '999999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_sdays1":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-9);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    // From ih_sdays1 onward the range breaches for the
                                                    // day and other small counters are reported with
                                                    // LogTableError rather than LogTableWarning, and the
                                                    // message uses the word "allowed". Changing one of
                                                    // these limits means editing both the Decimal and
                                                    // the figure quoted in the message text.
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_sdays1' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                // new Decimal(99, 0, 0, false, 0) builds the value
                                                // 99: low bits 99, middle and high bits 0, positive,
                                                // scale 0. The ih_sdays fields therefore accept -9
                                                // to 99, and 100 produces an error.
                                                Decimal maxValue = new Decimal(99, 0, 0, false, 0);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_sdays1' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_sdays2":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-9);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_sdays2' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(99, 0, 0, false, 0);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_sdays2' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_samnt1":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-99999999999L);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_samnt1' value '{value}' is less than the expected minimum value '-99999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(999999999999L);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_samnt1' value '{value}' is greater than the expected maximum value '999999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_samnt2":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-99999999999L);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_samnt2' value '{value}' is less than the expected minimum value '-99999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(999999999999L);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_samnt2' value '{value}' is greater than the expected maximum value '999999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_overval":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-99999999999L);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_overval' value '{value}' is less than the expected minimum value '-99999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(999999999999L);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_overval' value '{value}' is greater than the expected maximum value '999999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_docstat":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCodeFieldUnrecognizedValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                String value = dataReader.GetStringSafe(field.Key);
                                                // The empty string is not an accepted ih_docstat
                                                // code. A blank value that is not null therefore
                                                // produces an unrecognized-code warning here and,
                                                // when CheckForCompulsoryFieldEmptyValues is also
                                                // on, a second report from the empty test below.
                                                if (value != "U" && value != "Q" && value != "P" && value != "O"
                                                    && value != "D" && value != "I" && value != "C")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'ihead.{field.Value}'. Recognized codes are 'C, D, I, O, P, Q, U'", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCompulsoryFieldEmptyValues))
                                        {
                                            if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == "")
                                            {
                                                if(nonErrorCondition)
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, "Field 'ihead.ih_docstat' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Field 'ihead.ih_docstat' value is empty but should have a value", "ih_doc", "Document Number", firstError);
                                                firstError = false;
                                            }
                                        }
                                        break;
                                    case "ih_priorty":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                // new Decimal(0, 0, 0, false, 0) is zero, so
                                                // together with the value != 0 guard any negative
                                                // priority produces an error. The maximum below is
                                                // 9, so the accepted set is 0 to 9 and 10 produces
                                                // an error.
                                                Decimal minValue = new Decimal(0, 0, 0, false, 0);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_priorty' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(9, 0, 0, false, 0);
                                                // ih_fcdec later uses the same 0 to 9 limits and the
                                                // same error level as ih_priorty.
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_priorty' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_prtstat":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCodeFieldUnrecognizedValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                String value = dataReader.GetStringSafe(field.Key);
                                                // Only E, N and P are accepted. An empty string is
                                                // not in the list, so a blank ih_prtstat that is not
                                                // null is reported as an unrecognized code.
                                                if (value != "E" && value != "N" && value != "P")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'ihead.{field.Value}'. Recognized codes are 'E, N, P'", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_dcontr":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-99);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_dcontr' value '{value}' is less than the allowed minimum value '-99' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                // ih_dcontr accepts -99 to 999, so -100 and 1000
                                                // each produce an error.
                                                Decimal maxValue = new Decimal(999, 0, 0, false, 0);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_dcontr' value '{value}' is greater than the allowed maximum value '999' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_fcdec":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(0, 0, 0, false, 0);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_fcdec' value '{value}' is less than the allowed minimum value '0' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(9, 0, 0, false, 0);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_fcdec' value '{value}' is greater than the allowed maximum value '9' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_fcrate":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                // ih_fcrate accepts -9999999999 to 99999999999 and
                                                // reports breaches as warnings. Both limits need the
                                                // long constructor.
                                                Decimal minValue = new Decimal(-9999999999L);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_fcrate' value '{value}' is less than the expected minimum value '-9999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(99999999999L);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Field 'ihead.ih_fcrate' value '{value}' is greater than the expected maximum value '99999999999' for this field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_editx":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                // ih_editx and ih_said accept -999999999 to
                                                // 9999999999. The minimum fits in an int, while the
                                                // maximum needs the long overload, hence the L
                                                // suffix on one side only. Breaches are errors.
                                                Decimal minValue = new Decimal(-999999999);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_editx' value '{value}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(9999999999L);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_editx' value '{value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_edivn":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-9);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_edivn' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(99, 0, 0, false, 0);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_edivn' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_origin":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForCodeFieldUnrecognizedValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                // ih_origin is read as a decimal and compared with
                                                // whole numbers, so only 0 to 5 are accepted. A
                                                // fractional value such as 2.5 is reported as
                                                // unrecognized.
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                if (value != 0 && value != 1 && value != 2 && value != 3
                                                    && value != 4 && value != 5)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("ihead", dataReader, $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'ihead.{field.Value}'. Recognized codes are '0, 1, 2, 3, 4, 5'", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        // After the code-list test, ih_origin also gets a -9 to 99
                                        // range test. For example, 7 produces only an
                                        // unrecognized-code warning, while 150 produces that
                                        // warning and also a maximum-value error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-9);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_origin' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(99, 0, 0, false, 0);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_origin' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "ih_said":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMinimumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal minValue = new Decimal(-999999999);
                                                if (value != 0 && dataReader.FieldValueIsLess(field.Key, minValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_said' value '{value}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericFieldMaximumValues))
                                        {
                                            if (!dataReader.IsDBNull(field.Key))
                                            {
                                                Decimal value = dataReader.GetDecimalSafe(field.Key);
                                                Decimal maxValue = new Decimal(9999999999L);
                                                if (value != 0 && dataReader.FieldValueIsGreater(field.Key, maxValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, $"Field 'ihead.ih_said' value '{value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "ih_doc", "Document Number", firstError);
                                                    firstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        }
    
                        // The reader is closed after the loop ends, whether the rows ran out or
                        // cancellation stopped it. It must be closed before the duplicate pass
                        // opens its own reader.
                        dataReader.Close();
                        dataReader = null;
                    }
    
                    // The end timing entry is logged inside the fieldList test, so it pairs with
                    // the start entry even when GetDataReader returned null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,Summary,Invalid values");
                }
    
                // Check for duplicate values
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // The duplicate pass has its own timing pair. The start entry is logged even
                    // if the process is already cancelled, and the end entry is logged after both
                    // sub-checks.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,Summary,Duplicates");
    
                    // The query groups by ih_doc and keeps only groups with more than one row, so
                    // each repeated value is reported once, not once per record. For example,
                    // three records sharing one ih_doc give a single error. The pass needs only
                    // the ih_doc column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && headerList.Contains("ih_doc"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The data to be health checked
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT ih_doc, count(*) FROM ihead GROUP BY ih_doc HAVING count(*) > 1", "ihead");

                        if (dataReader != null)
                        {
                            // checkCount here only decides the last argument to LogTableError: it
                            // is true for the first duplicate and again for the first after every
                            // 100000 reports, because of the reset below. Cancellation is not
                            // tested inside this loop.
                            int checkCount = 0;
                            while (dataReader.Read())
                            {
                                // GetExpression reads the grouped ih_doc value from the current
                                // reader row for the message. Reports are keyed on ih_doc with the
                                // label Document Number.
                                HealthCheckerFeedback.LogTableError("ihead", dataReader, "Duplicate values '" + dataReader.GetExpression("ih_doc") + "' found in 'ih_doc'. This should be unique.", "ih_doc", "Document Number", checkCount == 0);

                                checkCount++;
                                if (checkCount == 100000)
                                    checkCount = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
    
                    // The duplicate-id test is skipped during a pre-migration check, matching the
                    // id empty test above, which also ignores zero ids in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && headerList.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The data to be health checked
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM ihead GROUP BY id HAVING count(*) > 1", "ihead");

                        if (dataReader != null)
                        {
                            int checkCount = 0;
                            while (dataReader.Read())
                            {
                                // Duplicate ids are keyed on id under the label Id, unlike the
                                // other reports in this method, which use Document Number or
                                // Unique ID.
                                HealthCheckerFeedback.LogTableError("ihead", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", checkCount == 0);

                                checkCount++;
                                if (checkCount == 100000)
                                    checkCount = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
    
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,Summary,Duplicates");
                }
    
                // Check for orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedRecords))
                {
                // Each orphan sub-check runs only if the child key column exists in ihead and the
                // process is not cancelled. Each has its own start and end timing labels, named
                // after the parent table.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && headerList.Contains("ih_loc"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Before querying, the parent table's field list is fetched to confirm the
                        // join column exists. If it is absent, the join is skipped silently, but
                        // the timing pair for this sub-check is still logged.
                        string[] foreignHeaderList = Database.GetAllFieldNames("cware", "ihead");
                        // The query keeps child rows whose LEFT OUTER JOIN found no parent, by
                        // testing the parent key for null, and excludes blank keys so an unset
                        // ih_loc is not reported. RecNo() as recno is selected first as in the row
                        // scan, and == is the comparison operator in the query text.
                        if (foreignHeaderList.Contains("cw_code") ) 
                        {
                            // Get foreign keys that link to parent tables, that do not exist
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ihead child LEFT OUTER JOIN cware parent on child.ih_loc == parent.cw_code where IsNull(parent.cw_code) and (child.ih_loc != \"\") ", "ihead");

                            // As in the other passes, a null reader means no rows are examined and
                            // nothing is reported.
                            if (dataReader != null)
                            {
                                int checkCount = 0;
                            while (dataReader.Read())
                            {
                                    // One error is reported per orphaned ihead row, quoting the
                                    // key through ToKeyDisplayText and identifying the row by
                                    // ih_doc. The checkCount == 0 argument follows the same
                                    // pattern as the duplicate pass.
                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + dataReader["ih_loc"].ToKeyDisplayText() + "'", "ih_doc", "Document Number", checkCount == 0);

                                    checkCount++;
                                    if (checkCount == 100000)
                                        checkCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
    
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,cware,Orphans");
                    }
    
                // The sname link uses two child columns, so both must exist. The join condition
                // and the WHERE clause both require ih_prospec to be .F., so rows with ih_prospec
                // true are never reported as orphans.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && headerList.Contains("ih_account") && headerList.Contains("ih_prospec"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] foreignHeaderList = Database.GetAllFieldNames("sname", "ihead");
                        // Only sn_account is checked in the parent field list, because the
                        // prospect flag is tested on the child side only.
                        if (foreignHeaderList.Contains("sn_account") ) 
                        {
                            // Get foreign keys that link to parent tables, that do not exist
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ihead child LEFT OUTER JOIN sname parent on child.ih_account == parent.sn_account and child.ih_prospec == .F. where IsNull(parent.sn_account) and (child.ih_account != \"\") and (child.ih_prospec == .F.)", "ihead");

                            if (dataReader != null)
                            {
                                int checkCount = 0;
                            while (dataReader.Read())
                            {
                                    // The reported key joins account and prospect flag with a "|"
                                    // separator, so two values appear in one message.
                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + dataReader["ih_account"].ToKeyDisplayText() + "|" + dataReader["ih_prospec"].ToKeyDisplayText() + "'", "ih_doc", "Document Number", checkCount == 0);

                                    checkCount++;
                                    if (checkCount == 100000)
                                        checkCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
    
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,sname,Orphans");
                    }
    
                // The dmsproj sub-check matches ih_sprojid to projcode and, like the cware check,
                // ignores blank string keys.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && headerList.Contains("ih_sprojid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,dmsproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] foreignHeaderList = Database.GetAllFieldNames("dmsproj", "ihead");
                        // If dmsproj has no projcode column, no rows are reported for this link.
                        if (foreignHeaderList.Contains("projcode") ) 
                        {
                            // Get foreign keys that link to parent tables, that do not exist
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ihead child LEFT OUTER JOIN dmsproj parent on child.ih_sprojid == parent.projcode where IsNull(parent.projcode) and (child.ih_sprojid != \"\") ", "ihead");

                            if (dataReader != null)
                            {
                                int checkCount = 0;
                            while (dataReader.Read())
                            {
                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Referential integrity issue. No matching record can be found in 'dmsproj' for foreign key '" + dataReader["ih_sprojid"].ToKeyDisplayText() + "'", "ih_doc", "Document Number", checkCount == 0);

                                    checkCount++;
                                    if (checkCount == 100000)
                                        checkCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
    
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,dmsproj,Orphans");
                    }
    
                // The dmcont key is numeric, so the query excludes a zero ih_contid rather than an
                // empty string. Rows with contid 0 are never reported as orphans.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && headerList.Contains("ih_contid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ihead,dmcont,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] foreignHeaderList = Database.GetAllFieldNames("dmcont", "ihead");
                        // Child rows are reported only when contid exists in dmcont and the join
                        // finds no match for a non-zero ih_contid.
                        if (foreignHeaderList.Contains("contid") ) 
                        {
                            // Get foreign keys that link to parent tables, that do not exist
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ihead child LEFT OUTER JOIN dmcont parent on child.ih_contid == parent.contid where IsNull(parent.contid) and (child.ih_contid != 0) ", "ihead");

                            if (dataReader != null)
                            {
                                int checkCount = 0;
                            while (dataReader.Read())
                            {
                                    // Each orphan report for this link quotes ih_contid and
                                    // identifies the row by ih_doc, in the same pattern as the
                                    // other links.
                                    HealthCheckerFeedback.LogTableError("ihead", dataReader, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + dataReader["ih_contid"].ToKeyDisplayText() + "'", "ih_doc", "Document Number", checkCount == 0);

                                    checkCount++;
                                    if (checkCount == 100000)
                                        checkCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
    
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,dmcont,Orphans");
                    }
    
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ihead,Orphans");
                }
            }
            
            // Closes the phase opened at the top. It runs on every path, including a missing table
            // and a cancelled process.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
