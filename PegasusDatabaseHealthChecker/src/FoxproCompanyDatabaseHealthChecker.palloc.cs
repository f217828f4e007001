/*
 * Checks the palloc table of a FoxPro company database and reports each problem row through
 * HealthCheckerFeedback as an error or a warning. It reads the table's real field names first and
 * builds three work lists from them, so only columns that exist and rules that are switched on are
 * checked. One forward pass over every row does three things: it tries to read chosen fields, it
 * flags very old dates, and it applies empty-value, code-list and range checks. Separate queries
 * then look for duplicate ids and for child rows whose foreign key has no parent row in pname,
 * zxchg or ptran. Every stage checks ProcessCancelled before it starts, and the row scan also
 * checks it before each row.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Returns nothing; every finding goes to HealthCheckerFeedback. The method relies on
        /// Database, HealthCheckerFeedback, DoCheckRule, IsPreMigrationHealthCheck and
        /// VariantBlankDate being ready on the instance, and it only reads the table. Its stages
        /// run in a fixed order: invalid values, then duplicates, then orphans. Each stage is
        /// wrapped in its own start and end timing calls, so the stages can be timed separately.
        /// </summary>
        private void ValidateTable_palloc()
        {
            // Opens the reporting phase for this table. The matching LogPhaseEnd sits outside the
            // table-exists test, so the phase is closed even when palloc is missing and nothing
            // else runs.
            HealthCheckerFeedback.LogPhaseStart("Table palloc", "palloc", "Allocations");

            // When the table is absent, no lists are built and no queries run. The report then
            // holds only an empty phase for palloc.
            if (Database.DoesTableExist("palloc"))
            {
                // The array of actual column names drives every later decision. Contains decides
                // whether a check applies at all, and GetArrayIndex gives the position from which
                // each reader ordinal is derived. A column missing from a given database is
                // therefore silently skipped, not reported.
                string[] fldNames = Database.GetAllFieldNames("palloc", "");

                // Holds the fields whose value is read once per row only to see whether the
                // provider can read it at all. The value read is thrown away. A field joins this
                // list only when the FieldsMustMatch rule is on and the column exists.
                var checkMemoRules = new List<string>();
                // Each of these twelve lines repeats the same two tests for one field. Example:
                // with FieldsMustMatch on and a table lacking al_adjsv, only eleven names end up
                // in checkMemoRules.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("id")) checkMemoRules.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_val")) checkMemoRules.Add("al_val");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_dval")) checkMemoRules.Add("al_dval");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_origval")) checkMemoRules.Add("al_origval");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_payflag")) checkMemoRules.Add("al_payflag");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_fval")) checkMemoRules.Add("al_fval");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_fdval")) checkMemoRules.Add("al_fdval");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_forigvl")) checkMemoRules.Add("al_forigvl");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_fdec")) checkMemoRules.Add("al_fdec");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_unique")) checkMemoRules.Add("al_unique");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_bacsid")) checkMemoRules.Add("al_bacsid");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldsMustMatch) && fldNames.Contains("al_adjsv")) checkMemoRules.Add("al_adjsv");

                // Each entry pairs a reader ordinal with a field name. The ordinal is the array
                // index plus one because the scan query puts RecNo() as its first column, at
                // ordinal 0, and the table's own columns follow. Example: if datecreated is at
                // index 1 in fldNames, the reader reads it at ordinal 2. This relies on fldNames
                // listing columns in the same order that SELECT * returns them.
                var checkDateRules = new List<KeyValuePair<int, string>>();
                // These four entries are gated by FoxDatesMustBeValid. When that rule is off,
                // checkDateRules stays empty and the date loop in the scan does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.FoxDatesMustBeValid) && fldNames.Contains("datecreated")) checkDateRules.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.FoxDatesMustBeValid) && fldNames.Contains("datemodified")) checkDateRules.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.FoxDatesMustBeValid) && fldNames.Contains("al_date")) checkDateRules.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_date") + 1, "al_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.FoxDatesMustBeValid) && fldNames.Contains("al_payday")) checkDateRules.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_payday") + 1, "al_payday"));

                // Unlike the two lists above, this list is not gated by any rule when it is built.
                // Each case in the per-row switch checks its own rule instead. Despite the list's
                // name, it drives code-list and min/max range checks as well as empty-value
                // checks. It uses the same ordinal-plus-one offset as checkDateRules.
                var chkEmptyFields = new List<KeyValuePair<int, string>>();
                // All 21 names added below have a matching case in the switch, so the default
                // branch there is never reached for these fields.
                if (fldNames.Contains("id")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("id") + 1, "id"));
                if (fldNames.Contains("datecreated")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fldNames.Contains("datemodified")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fldNames.Contains("state")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("state") + 1, "state"));
                if (fldNames.Contains("al_account")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_account") + 1, "al_account"));
                if (fldNames.Contains("al_date")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_date") + 1, "al_date"));
                if (fldNames.Contains("al_type")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_type") + 1, "al_type"));
                if (fldNames.Contains("al_val")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_val") + 1, "al_val"));
                if (fldNames.Contains("al_dval")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_dval") + 1, "al_dval"));
                if (fldNames.Contains("al_origval")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_origval") + 1, "al_origval"));
                if (fldNames.Contains("al_payind")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_payind") + 1, "al_payind"));
                if (fldNames.Contains("al_payflag")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_payflag") + 1, "al_payflag"));
                if (fldNames.Contains("al_ctype")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_ctype") + 1, "al_ctype"));
                if (fldNames.Contains("al_rem")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_rem") + 1, "al_rem"));
                if (fldNames.Contains("al_cheq")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_cheq") + 1, "al_cheq"));
                if (fldNames.Contains("al_fval")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_fval") + 1, "al_fval"));
                if (fldNames.Contains("al_fdval")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_fdval") + 1, "al_fdval"));
                if (fldNames.Contains("al_forigvl")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_forigvl") + 1, "al_forigvl"));
                if (fldNames.Contains("al_fdec")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_fdec") + 1, "al_fdec"));
                if (fldNames.Contains("al_bacsid")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_bacsid") + 1, "al_bacsid"));
                if (fldNames.Contains("al_adjsv")) chkEmptyFields.Add(new KeyValuePair<int, string>(fldNames.GetArrayIndex("al_adjsv") + 1, "al_adjsv"));

                //Only carry out checks if key field for table can be found or if there are any memo fields belonging to the table or if there are any date fields belonging to the table
                if (checkMemoRules.Count > 0 || checkDateRules.Count > 0 || chkEmptyFields.Count>0)
                {
                    // The scan only starts when at least one of the three lists has an entry. With
                    // the lists built as above, that happens whenever any listed column exists,
                    // because chkEmptyFields is filled without rule gating.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string names the timing entry. The same string is passed to
                    // LogEndTime after the scan, so these two calls must stay paired with
                    // identical text.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,Summary,Invalid values");

                    // RecNo() adds the physical record number as column 0, so every error logged
                    // from this reader can name the record. That extra column is what makes every
                    // stored ordinal one higher than its array index. When the reader is null, the
                    // scan is skipped but the end time is still logged.
                    OleDbDataReader rdr = Database.GetDataReader("SELECT RecNo() as recno, * FROM palloc", "palloc", "");
                    if (rdr != null)
                    {
                        // Counts field read attempts, not rows, because it is incremented inside
                        // the per-field loop. It is reset every 100000 attempts.
                        int processCount = 0;
                        // Passed to every logging call in the scan and cleared after the first
                        // issue is logged. The logger is therefore told which message is the first
                        // one for this table. The date checks below pass a literal true instead
                        // and leave this flag unchanged.
                        bool firstIssue = true;
                        // Numbers the progress messages. Example: with 12 fields in
                        // checkMemoRules, batch 1 is announced after about 8334 rows (100000 / 12,
                        // rounded up).
                        int tmpBatchCounter = 0;
                        // Only a sink for the test read; its value is never used afterwards.
                        string tmpFieldValue = string.Empty;

                        // Cancellation is tested before each row is read, so a cancel stops the
                        // scan at a row boundary. The reader is still closed after the loop either
                        // way.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (rdr.Read()))
                        {
                            // Reset for every row. It collects the fields whose read failed with
                            // InvalidOperationException, so that the switch below skips them for
                            // this row and does not read them again. Only the
                            // InvalidOperationException handler adds to it; the general handler
                            // does not.
                            var memoErrorRetrievingFldData = new List<string>();
                            foreach (string fldName in checkMemoRules)
                            {
                                try
                                {
                                    // The indexer by name followed by ToString forces the provider
                                    // to convert the stored value. A value the provider cannot
                                    // convert throws here, and the row's failure is logged without
                                    // stopping the scan.
                                    tmpFieldValue = rdr[fldName].ToString();
                                }
                                catch (System.InvalidOperationException oEx)
                                {
                                    // The message prefix singles out the provider's failure to
                                    // build a Decimal, which gets a clearer message about the
                                    // stored value being too large for the field. Any other
                                    // InvalidOperationException is reported with its own message
                                    // text.
                                    if (oEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // The logger receives the reader positioned on the failing
                                        // row, together with "id" and "Id". It can use them to
                                        // show which row is affected.
                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Cannot read value from 'palloc.{fldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstIssue);
                                    }
                                    else
                                    {
                                        // Same outcome as the decimal branch, but the message
                                        // carries the provider's own reason.
                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Cannot read value from 'palloc.{fldName}'. Reason: {oEx.Message}.", "id", "Id", firstIssue);
                                    }

                                    //don't attempt to read the field again if issue occurs in the above block
                                    memoErrorRetrievingFldData.Add(fldName);
                                    // Clears the first-issue flag so that later messages for this
                                    // table are not marked as the first.
                                    firstIssue = false;
                                }
                                catch (System.Exception oEx)
                                {
                                    //Record a validation error, handle other errors such as invalid conversion exceptions
                                    HealthCheckerFeedback.LogTableError("palloc", rdr, $"Cannot read value from 'palloc.{fldName}'. Reason: {oEx.Message}.", "id", "Id", firstIssue);
                                    // Reached for any other exception type. It is logged the same
                                    // way, but the field is not added to the skip list, so the
                                    // switch below may still try to read it.
                                    firstIssue = false;
                                }
                                // Counted per field attempt, including failed ones, so rows with
                                // many checked fields advance the batch count faster.
                                processCount++;
                                if (processCount == 100000)
                                {
                                    // Incremented once for each 100000 attempts, so the batch
                                    // message shows how many blocks the scan has finished.
                                    tmpBatchCounter++;
                                    // Only progress text; nothing is checked here.
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {tmpBatchCounter}");
                                    processCount = 0;
                                }
                            }

                            // Go through date fields and check if dates have values older than 1 January 1899.
                            //---------------------------------------------------------------------------------
                            foreach (KeyValuePair<int, string> chkDate in checkDateRules)
                            {
                                //Check min date value
                                if (!rdr.IsDBNull(chkDate.Key) && rdr.GetDateTime(chkDate.Key).Year < 1899)
                                {
                                    // Dates are read twice: once in the test above and once here
                                    // for the message. A date in a year below 1753 is an error; a
                                    // date in a year from 1753 to 1898 is only a warning. Example:
                                    // 1752 gives an error, 1850 gives a warning, and 1899 gives
                                    // nothing. Null dates are skipped by the IsDBNull test before
                                    // any read.
                                    DateTime date = rdr.GetDateTime(chkDate.Key);
                                    if (date.Year < 1753)
                                    {
                                        // This error passes true for the first-issue argument
                                        // whatever firstIssue holds, and it does not clear
                                        // firstIssue.
                                        HealthCheckerFeedback.LogTableError("palloc", rdr, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + chkDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // The warning branch covers years from 1753 to 1898 and,
                                        // like the error branch, always passes true.
                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + chkDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }

                                }
                            }

                            // Some key fields cannot be empty, check for that else report an error or a warning for unposted/invalid payroll entries
                            //-------------------------------------------
                            bool pendingOrInvalid = (fldNames.Contains("state") && rdr["state"].ToString() == "2");
                            // Before this loop, pendingOrInvalid is true when the state column
                            // exists and its text is exactly "2". Only the six key-field cases use
                            // it, to turn an empty-value error into a warning. Example: state 2
                            // with an empty al_account gives a warning, while state 1 with the
                            // same gap gives an error. The state column is read by name, not by
                            // its stored ordinal.
                            foreach (KeyValuePair<int, string> chkFld in chkEmptyFields)
                            {
                                // Fields that already failed to read in this row are skipped.
                                // Without this test, a value the provider cannot convert would
                                // throw again inside the switch, and that exception would not be
                                // caught.
                                if (!memoErrorRetrievingFldData.Contains(chkFld.Value))
                                {
                                    // Dispatches on the field name. Each case checks its own rule
                                    // type, so turning off one rule disables that check for every
                                    // field using it, while other rules on the same field keep
                                    // running.
                                    switch (chkFld.Value)
                                    {
                                        // The id field is empty when it is null or reads as zero
                                        // through GetDecimalSafe.
                                        case "id":
                                            // && binds tighter than ||, so a null id is always
                                            // flagged. A zero id is flagged only when this is not
                                            // a pre-migration check. Example: in a pre-migration
                                            // run, id 0 passes while a null id is still reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyDatabaseFieldsMustHaveValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal (5,0)
                                                if (rdr.IsDBNull(chkFld.Key) || rdr.GetDecimalSafe(chkFld.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Rows whose state is "2" get a warning; every other
                                                    // row gets an error with the same text.
                                                    if (pendingOrInvalid)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    // Set after either outcome, so the first-issue
                                                    // marker is only used once per table.
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        // datecreated counts as empty when it is null or equals
                                        // VariantBlankDate.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyDatabaseFieldsMustHaveValue))
                                            {
                                                // GetDateTime reads the stored ordinal directly. The
                                                // comparison is exact, so any date other than
                                                // VariantBlankDate passes this check; very old dates
                                                // are judged by the date loop above.
                                                if (rdr.IsDBNull(chkFld.Key) || rdr.GetDateTime(chkFld.Key) == VariantBlankDate)
                                                {
                                                    if (pendingOrInvalid)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }

                                            }
                                            break;
                                        // Same empty rule as datecreated: null or
                                        // VariantBlankDate.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyDatabaseFieldsMustHaveValue))
                                            {
                                                // The pendingOrInvalid downgrade applies here too,
                                                // so an unposted row with a blank modification date
                                                // only warns.
                                                if (rdr.IsDBNull(chkFld.Key) || rdr.GetDateTime(chkFld.Key) == VariantBlankDate)
                                                {
                                                    if (pendingOrInvalid)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        // state counts as empty when it is null or reads as 0
                                        // through GetInt16Safe.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyDatabaseFieldsMustHaveValue))
                                            {
                                                // A state of 0 never sets pendingOrInvalid, which
                                                // only matches "2". A zero state is therefore always
                                                // logged as an error, never as a warning.
                                                if (rdr.IsDBNull(chkFld.Key) || rdr.GetInt16Safe(chkFld.Key) == 0)
                                                {
                                                    if (pendingOrInvalid)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        // al_account counts as empty when it is null or
                                        // GetStringSafe returns exactly "". Whether surrounding
                                        // spaces count depends on GetStringSafe.
                                        case "al_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyDatabaseFieldsMustHaveValue))
                                            {
                                                // Only an exact empty string counts here. Any other
                                                // text is accepted, including an account code with
                                                // no pname row, which the orphan check handles
                                                // separately.
                                                if (rdr.IsDBNull(chkFld.Key) || rdr.GetStringSafe(chkFld.Key) == "")
                                                {
                                                    if (pendingOrInvalid)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        // al_date uses the same null or VariantBlankDate rule as
                                        // the other key dates.
                                        case "al_date":
                                            if (DoCheckRule(HealthCheckerRuleTypes.KeyDatabaseFieldsMustHaveValue))
                                            {
                                                // Only a blank date is flagged here. An al_date in a
                                                // year below 1899 is handled by the date loop above.
                                                if (rdr.IsDBNull(chkFld.Key) || rdr.GetDateTime(chkFld.Key) == VariantBlankDate)
                                                {
                                                    if (pendingOrInvalid)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value is empty but should have a value", "id", "Id", firstIssue);
                                                    }
                                                    firstIssue = false;
                                                }
                                            }
                                            break;
                                        // This case is gated by StringFieldsMustNotBeEmpty but
                                        // checks the value against a fixed code list. A null value
                                        // is skipped.
                                        case "al_type":
                                            // Because "" is not in the list, an empty al_type is
                                            // warned about as an unrecognised code.
                                            if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsMustNotBeEmpty))
                                            {
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    string fldValue = rdr.GetStringSafe(chkFld.Key).ToString();
                                                    // Accepted codes are I, C, A, D, P, F and B,
                                                    // compared exactly. Example: "x" in lower case or ""
                                                    // gives a warning, while "P" passes.
                                                    if (fldValue != "I" && fldValue != "C" && fldValue != "A" && fldValue != "D" && fldValue != "P" && fldValue != "F" && fldValue != "B")
                                                    {
                                                        // ToKeyDisplayText formats the bad value for the
                                                        // message. Unrecognised codes are warnings, not
                                                        // errors.
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Unrecognized code '{fldValue.ToKeyDisplayText()}' in field 'palloc.{chkFld.Value}'. Recognized codes are 'A, B, C, D, F, I, P'", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_val is expected to lie between -99999999999 and
                                        // 999999999999. Values outside that range are reported as
                                        // warnings.
                                        case "al_val":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    // The decimal is read for the message and for the
                                                    // zero test. The bound itself is compared through
                                                    // FieldValueIsLess on the reader ordinal.
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = -99999999999m;
                                                    // Zero is skipped before the bound test. Example:
                                                    // -100000000000 is less than -99999999999 and is
                                                    // warned about, while -99999999999 itself passes.
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            // The maximum test runs separately under its own rule,
                                            // so either side can be switched off alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMaxValue = 999999999999m;
                                                    // Example: 1000000000000 is greater than
                                                    // 999999999999 and is warned about; 999999999999
                                                    // passes.
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_dval uses the same bounds as al_val and also only
                                        // warns.
                                        case "al_dval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = -99999999999m;
                                                    // A value is only compared once it is known to be
                                                    // non-null and non-zero; a null is skipped by the
                                                    // IsDBNull test.
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            // The upper bound of 999999999999 is shared with
                                            // al_val and al_origval.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMaxValue = 999999999999m;
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_origval repeats the al_val range, -99999999999 to
                                        // 999999999999, with warnings.
                                        case "al_origval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = -99999999999m;
                                                    // The lower bound has one digit fewer than the upper
                                                    // bound, so the allowed range is not symmetric
                                                    // around zero.
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the expected minimum value '-99999999999' for this field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            // The upper-bound test under its own rule, as for the
                                            // other value fields.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMaxValue = 999999999999m;
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the expected maximum value '999999999999' for this field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_payind accepts A, B, P or F. The check is gated by
                                        // StringFieldsMustNotBeEmpty and a null value is skipped.
                                        case "al_payind":
                                            if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsMustNotBeEmpty))
                                            {
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    string fldValue = rdr.GetStringSafe(chkFld.Key).ToString();
                                                    // "" is not in the list, so an empty al_payind gives
                                                    // a warning, unlike al_ctype, al_rem and al_cheq,
                                                    // which accept empty.
                                                    if (fldValue != "A" && fldValue != "B" && fldValue != "P" && fldValue != "F")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Unrecognized code '{fldValue.ToKeyDisplayText()}' in field 'palloc.{chkFld.Value}'. Recognized codes are 'A, B, F, P'", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_payflag is bounded between -9999 and 99999.
                                        // Out-of-range values are errors, not warnings.
                                        case "al_payflag":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = -9999m;
                                                    // Example: -10000 gives an error; -9999 passes. Zero
                                                    // never reaches the bound test.
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    // The upper bound of 99999 has one digit more than
                                                    // the magnitude of the lower bound of -9999.
                                                    decimal tmpMaxValue = 99999m;
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        // Example: 100000 is reported as exceeding 99999.
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_ctype accepts an empty string or A, C, O or P. Any
                                        // other non-null value gives a warning.
                                        case "al_ctype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsMustNotBeEmpty))
                                            {
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    string fldValue = rdr.GetStringSafe(chkFld.Key).ToString();
                                                    // Listing "" first lets a blank code pass. Example:
                                                    // "A" passes, "Z" gives a warning.
                                                    if (fldValue != "" && fldValue != "A" && fldValue != "C" && fldValue != "O" && fldValue != "P")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Unrecognized code '{fldValue.ToKeyDisplayText()}' in field 'palloc.{chkFld.Value}'. Recognized codes are '[Empty], A, C, O, P'", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_rem accepts an empty string or N, Y or X.
                                        case "al_rem":
                                            if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsMustNotBeEmpty))
                                            {
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    string fldValue = rdr.GetStringSafe(chkFld.Key).ToString();
                                                    // Example: "N" and "" pass; "n" in lower case gives
                                                    // a warning, because the comparison is exact.
                                                    if (fldValue != "" && fldValue != "N" && fldValue != "Y" && fldValue != "X")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Unrecognized code '{fldValue.ToKeyDisplayText()}' in field 'palloc.{chkFld.Value}'. Recognized codes are '[Empty], N, X, Y'", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_cheq accepts an empty string or B, C, E, L or S.
                                        case "al_cheq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsMustNotBeEmpty))
                                            {
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    string fldValue = rdr.GetStringSafe(chkFld.Key).ToString();
                                                    // Any other non-null value, including one with extra
                                                    // characters, gives a warning.
                                                    if (fldValue != "" && fldValue != "B" && fldValue != "C" && fldValue != "E" && fldValue != "L" && fldValue != "S")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Unrecognized code '{fldValue.ToKeyDisplayText()}' in field 'palloc.{chkFld.Value}'. Recognized codes are '[Empty], B, C, E, L, S'", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_fval has the same bounds as al_val, but out-of-range
                                        // values are errors, not warnings.
                                        case "al_fval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = -99999999999m;
                                                    // Example: -100000000000 gives an error here, while
                                                    // the same value in al_val only gives a warning.
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMaxValue = 999999999999m;
                                                    // A value greater than 999999999999 is an error for
                                                    // al_fval.
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_fdval mirrors al_fval: bounds of -99999999999 to
                                        // 999999999999, reported as errors.
                                        case "al_fdval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = -99999999999m;
                                                    // Zero and null both skip the bound comparison.
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMaxValue = 999999999999m;
                                                    // The upper bound is reported as an error, unlike
                                                    // the equivalent test on al_dval.
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_forigvl mirrors al_fval and al_fdval, with errors
                                        // outside -99999999999 to 999999999999.
                                        case "al_forigvl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = -99999999999m;
                                                    // The bound is compared on the reader value through
                                                    // FieldValueIsLess, while fldValue is only used in
                                                    // the message.
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMaxValue = 999999999999m;
                                                    // The upper-bound test with the same 999999999999
                                                    // limit.
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_fdec must lie between 0 and 9. Because the minimum is
                                        // 0, the zero skip only ever lets 0 itself through.
                                        case "al_fdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = 0;
                                                    // Example: -1 is non-zero and less than 0, so it
                                                    // gives an error; 0 passes.
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMaxValue = 9m;
                                                    // Example: 10 gives an error; 9 passes.
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_bacsid must lie between -9 and 99, and values outside
                                        // are errors.
                                        case "al_bacsid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = -9m;
                                                    // Example: -10 gives an error; -9 passes.
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMaxValue = 99m;
                                                    // Example: 100 gives an error; 99 passes.
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // al_adjsv gets two checks. The first is a code check,
                                        // under StringFieldsMustNotBeEmpty, which warns unless the
                                        // value is 0, 1 or 2. The second is a range check from 0
                                        // to 9 that gives errors. Example: 3 gives only a warning,
                                        // while 10 or -1 gives both a warning and an error.
                                        case "al_adjsv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.StringFieldsMustNotBeEmpty))
                                            {
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    // Read as a decimal even though this is a code
                                                    // check, so the comparison is numeric. A value of
                                                    // 1.0 matches the code 1.
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    if (fldValue != 0 && fldValue != 1 && fldValue != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", rdr, $"Unrecognized code '{fldValue.ToKeyDisplayText()}' in field 'palloc.{chkFld.Value}'. Recognized codes are '0, 1, 2'", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            // The range test runs independently of the code test
                                            // above, so one value can be reported twice.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeLessThanMinValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMinValue = 0;
                                                    if (fldValue != 0 && rdr.FieldValueIsLess(chkFld.Key, tmpMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericOrNumericTextFieldsMustNotBeGreaterThanMaxValue))
                                            {
                                                //Skip validation if decimal number is being read as int32 when field type is Decimal
                                                if (!rdr.IsDBNull(chkFld.Key))
                                                {
                                                    decimal fldValue = (decimal)rdr.GetDecimalSafe(chkFld.Key);
                                                    decimal tmpMaxValue = 9m;
                                                    // Example: 12 exceeds 9 and is an error, in addition
                                                    // to the warning it already got as an unknown code.
                                                    if (fldValue != 0 && rdr.FieldValueIsGreater(chkFld.Key, tmpMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", rdr, $"Field 'palloc.{chkFld.Value}' value '{fldValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", firstIssue);
                                                        firstIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Each field added to chkEmptyFields has a case above, so
                                        // this branch only matters if a field is added to the list
                                        // without a new case.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // The scan reader is closed before the duplicate and orphan queries open
                        // their own readers. The same happens after a cancel, because the loop
                        // simply exits.
                        rdr.Close();
                        rdr = null;
                    }

                    // Closes the timing entry opened before the scan, using the identical key
                    // string.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,Summary,Invalid values");
                }

                // The duplicate check runs only when StandaloneFieldsMustBeUnique is on. Its
                // timing entry is logged even when the inner test skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.StandaloneFieldsMustBeUnique))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,Summary,Duplicates");

                    // The query is skipped when the run was cancelled, when this is a
                    // pre-migration check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fldNames.Contains("id"))
                    {
                        // Progress text for this stage; the query below does the actual check.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        //Only check id type fields that belong to the foxpro table
                        OleDbDataReader rdr = Database.GetDataReader("SELECT id, count(*) FROM palloc GROUP BY id HAVING count(*) > 1", "palloc", "");
                        // The query returns one row per id value that occurs more than once. Each
                        // duplicated value is therefore reported once, not once per copy. Example:
                        // id 7 stored three times gives one error. These rows hold only the id and
                        // the count, with no recno column.
                        if (rdr != null)
                        {
                            int procCount = 0;
                            while (rdr.Read())
                            {
                                // GetExpression builds the shown value from the id column. The
                                // first-issue argument is true for the first row and again
                                // whenever procCount has just wrapped to 0.
                                HealthCheckerFeedback.LogTableError("palloc", rdr, "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", ((procCount == 0)));
                                procCount++;
                                // Resetting at 100000 means every 100000th message is marked as
                                // first again. Nothing else uses this counter.
                                if (procCount == 100000) procCount = 0;
                            }
                            // Released before the orphan checks open their readers.
                            rdr.Close();
                            rdr = null;
                        }
                    }

                    // Ends the duplicate timing entry whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,Summary,Duplicates");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ValidateReferentialIntegrity))
                {
                    //Check that all records in the child table have a corresponding record in the parent table.

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fldNames.Contains("al_account"))
                    {
                        // Each of the three orphan checks is guarded by cancellation and by its
                        // child column existing. It logs its own timing key, named after the
                        // parent table.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,pname,Orphans");

                        // Progress text for the pname check.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's column list is fetched so that the join is only attempted
                        // when the parent key column exists. When it is missing, no query runs but
                        // the timing entry still closes.
                        string[] parentFldNames = Database.GetAllFieldNames("pname", "palloc");
                        if (parentFldNames.Contains("pn_account"))
                        {
                            // The left outer join keeps every palloc row. A row with no matching
                            // pname account has a null pn_account, and that is what IsNull
                            // selects. Blank al_account values are excluded, so they are only
                            // covered by the empty-value check. Example: al_account "X" with no
                            // pname row is reported; "" is not.
                            OleDbDataReader rdrChild = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM palloc child LEFT OUTER JOIN pname parent on child.al_account == parent.pn_account where IsNull(parent.pn_account) and (child.al_account != \"\") ", "palloc", "");
                            if (rdrChild != null)
                            {
                                int procCount = 0;
                                while (rdrChild.Read())
                                {
                                    // The message shows the unmatched key through
                                    // ToKeyDisplayText. The first-issue argument follows the same
                                    // 100000-row wrap as the duplicate check.
                                    HealthCheckerFeedback.LogTableError("palloc", rdrChild, $"Referential integrity issue. No matching record can be found in 'pname' for foreign key '{rdrChild["al_account"].ToKeyDisplayText()}'", "id", "Id", ((procCount == 0)));
                                    procCount++;
                                    // This counter only controls the first-issue argument.
                                    if (procCount == 100000) procCount = 0;
                                }

                                // Closed before the next orphan query runs.
                                rdrChild.Close();
                                rdrChild = null;
                            }
                        }

                        // Ends the pname timing entry.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,pname,Orphans");
                    }

                    // al_fcurr appears in no other check in this method; this is its only
                    // validation.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fldNames.Contains("al_fcurr"))
                    {
                        // The timing key names zxchg, matching the parent table checked.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,zxchg,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent key column xc_curr must exist or the query is skipped.
                        string[] parentFldNames = Database.GetAllFieldNames("zxchg", "palloc");
                        if (parentFldNames.Contains("xc_curr"))
                        {
                            // Same left-outer-join pattern: the row is reported when there is no
                            // zxchg row for its al_fcurr. A blank al_fcurr is excluded.
                            OleDbDataReader rdrChild = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM palloc child LEFT OUTER JOIN zxchg parent on child.al_fcurr == parent.xc_curr where IsNull(parent.xc_curr) and (child.al_fcurr != \"\") ", "palloc", "");
                            if (rdrChild != null)
                            {
                                int procCount = 0;
                                while (rdrChild.Read())
                                {
                                    // Each orphan row is one error, keyed by the palloc row, with
                                    // the missing currency value in the message.
                                    HealthCheckerFeedback.LogTableError("palloc", rdrChild, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '{rdrChild["al_fcurr"].ToKeyDisplayText()}'", "id", "Id", ((procCount == 0)));
                                    procCount++;
                                    // Wraps like the other counters, which only drive the
                                    // first-issue argument.
                                    if (procCount == 100000) procCount = 0;
                                }

                                // Released before the ptran check.
                                rdrChild.Close();
                                rdrChild = null;
                            }
                        }

                        // Ends the zxchg timing entry.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,zxchg,Orphans");
                    }

                    // al_unique is numeric, so the query below excludes zero instead of an empty
                    // string.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fldNames.Contains("al_unique"))
                    {
                        // The timing key names ptran, the parent of this link.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,ptran,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // ptran must have an id column for the join to run.
                        string[] parentFldNames = Database.GetAllFieldNames("ptran", "palloc");
                        if (parentFldNames.Contains("id"))
                        {
                            // Rows whose al_unique matches no ptran.id are reported. Example:
                            // al_unique 0 is skipped, while al_unique 42 with no ptran row with id
                            // 42 is an error.
                            OleDbDataReader rdrChild = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM palloc child LEFT OUTER JOIN ptran parent on child.al_unique == parent.id where IsNull(parent.id) and (child.al_unique != 0) ", "palloc", "");
                            if (rdrChild != null)
                            {
                                int procCount = 0;
                                while (rdrChild.Read())
                                {
                                    // The message shows the unmatched al_unique value.
                                    HealthCheckerFeedback.LogTableError("palloc", rdrChild, $"Referential integrity issue. No matching record can be found in 'ptran' for foreign key '{rdrChild["al_unique"].ToKeyDisplayText()}'", "id", "Id", ((procCount == 0)));
                                    procCount++;
                                    // Wraps at 100000 like the other per-stage counters.
                                    if (procCount == 100000) procCount = 0;
                                }

                                // Closes the last reader this method opens.
                                rdrChild.Close();
                                rdrChild = null;
                            }
                        }

                        // Ends the ptran timing entry.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,ptran,Orphans");
                    }

                    // Logged once after the three orphan checks, inside the
                    // ValidateReferentialIntegrity block, whichever of them ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,Orphans");
                }
            }

            // Closes the phase opened at the top. It runs on every path, including when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        
    }
}
