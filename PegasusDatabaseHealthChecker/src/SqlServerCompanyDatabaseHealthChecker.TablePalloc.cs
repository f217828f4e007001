/*
 * Checks the palloc table of a SQL Server company database and reports each problem it finds
 * through HealthCheckerFeedback. After confirming the table exists, it builds three lists from the
 * columns actually present: columns whose stored values must be readable, date columns to test for
 * very old years, and columns that get per-field empty, code or range checks. One forward pass
 * over every row applies those lists. Separate queries then look for repeated id values and for
 * rows whose keys have no match in pname, zxchg or ptran. The stages are switched on by
 * DoCheckRule results and stop or are skipped once HealthCheckerFeedback.Result.ProcessCancelled
 * is set.
 */
#region Using Directives
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every palloc check in sequence and returns nothing; all findings are side effects
        /// on HealthCheckerFeedback. The LogPhaseStart call just below and the LogPhaseEnd call at
        /// the end both sit outside the table-exists test. A missing table therefore still produces
        /// a start and end pair with nothing logged between them.
        /// </summary>
        void ValidateTable_palloc()
        {
            // ####################################################################################

            HealthCheckerFeedback.LogPhaseStart("Table palloc", "palloc", "Allocations");

            // ####################################################################################

            if (Database.DoesTableExist("palloc") == true)
            {
                // ####################################################################################
                // Prepare  
                // ####################################################################################

                // Get the fields
                string[] allFields = Database.GetAllFieldNames("palloc");

                // Each column listed here is read once per row only to see whether the provider
                // can convert its stored value, and a read that throws is logged as an error.
                // Every line repeats the InvalidValueRule test, so with that rule off the list
                // stays empty. A column missing from the table is never added, so the per-row
                // lookups by name never ask for an absent column.
                List<string> invalidValueFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("id")) invalidValueFields.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_val")) invalidValueFields.Add("al_val"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_dval")) invalidValueFields.Add("al_dval"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_origval")) invalidValueFields.Add("al_origval"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_payflag")) invalidValueFields.Add("al_payflag"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_fval")) invalidValueFields.Add("al_fval"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_fdval")) invalidValueFields.Add("al_fdval"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_forigvl")) invalidValueFields.Add("al_forigvl"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_fdec")) invalidValueFields.Add("al_fdec"); }
                // al_unique is in this list but not in mandatoryValueFields, so apart from this
                // readability test it is used only by the ptran orphan query further down.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_unique")) invalidValueFields.Add("al_unique"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_bacsid")) invalidValueFields.Add("al_bacsid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueRule) == true) { if (allFields.Contains("al_adjsv")) invalidValueFields.Add("al_adjsv"); }

                // Date columns are stored with their position in allFields so the scan can call
                // IsDBNull and GetDateTime by ordinal. This relies on GetAllFieldNames returning
                // names in the same order as the columns of the SELECT * query the reader is
                // opened on.
                List<KeyValuePair<int, string>> invalidDateFields = new List<KeyValuePair<int, string>>();
                // datecreated, datemodified and al_date are also in mandatoryValueFields, so one
                // column can get both an old-date report here and an empty-value report from the
                // switch on the same row.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRule) == true) { if (allFields.Contains("datecreated")) invalidDateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRule) == true) { if (allFields.Contains("datemodified")) invalidDateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified")); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRule) == true) { if (allFields.Contains("al_date")) invalidDateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_date"), "al_date")); }
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateRule) == true) { if (allFields.Contains("al_payday")) invalidDateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_payday"), "al_payday")); }

                // Unlike the two lists above, this one is filled from column presence alone, with
                // no rule test. On any table holding one of these columns the list is non-empty,
                // so the full scan below always runs. The individual rule tests are made per row
                // inside the switch instead. Each entry pairs the column ordinal with its name,
                // and the name selects the switch case.
                List<KeyValuePair<int, string>> mandatoryValueFields = new List<KeyValuePair<int, string>>();
                if (allFields.Contains("id")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
                if (allFields.Contains("datecreated")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (allFields.Contains("datemodified")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                // state is also read directly by name in the scan to compute the state-2 flag,
                // separately from this positional entry.
                if (allFields.Contains("state")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
                if (allFields.Contains("al_account")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_account"), "al_account"));
                if (allFields.Contains("al_date")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_date"), "al_date"));
                if (allFields.Contains("al_type")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_type"), "al_type"));
                if (allFields.Contains("al_val")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_val"), "al_val"));
                if (allFields.Contains("al_dval")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_dval"), "al_dval"));
                if (allFields.Contains("al_origval")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_origval"), "al_origval"));
                // al_payind, al_ctype, al_rem, al_cheq and al_type appear only in this list. They
                // never enter invalidValueFields and so can never be in failedFields, which means
                // their code checks always run when the value is not null.
                if (allFields.Contains("al_payind")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_payind"), "al_payind"));
                if (allFields.Contains("al_payflag")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_payflag"), "al_payflag"));
                if (allFields.Contains("al_ctype")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_ctype"), "al_ctype"));
                if (allFields.Contains("al_rem")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_rem"), "al_rem"));
                if (allFields.Contains("al_cheq")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_cheq"), "al_cheq"));
                if (allFields.Contains("al_fval")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_fval"), "al_fval"));
                if (allFields.Contains("al_fdval")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_fdval"), "al_fdval"));
                if (allFields.Contains("al_forigvl")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_forigvl"), "al_forigvl"));
                if (allFields.Contains("al_fdec")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_fdec"), "al_fdec"));
                if (allFields.Contains("al_bacsid")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_bacsid"), "al_bacsid"));
                if (allFields.Contains("al_adjsv")) mandatoryValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("al_adjsv"), "al_adjsv"));

                // ####################################################################################

                if 
                (
                    (
                        (invalidValueFields.Count > 0) ||
                        (invalidDateFields.Count > 0)
                    )
                    ||
                    (
                        (mandatoryValueFields.Count > 0)
                    )
                )
                {
                    // ####################################################################################
                    // Check invalid values
                    // ####################################################################################

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key is matched by the LogEndTime call after the scan. Both calls sit
                    // outside the reader null test, so the timing entry is written even when no
                    // reader is returned and no rows are read.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,Summary,Invalid values");

                    // Scan the main table
                    SqlDataReader tableDataReader = Database.GetDataReader(string.Format("SELECT * FROM [{0}]", "palloc"), "palloc");

                    // GetDataReader can return null. In that case the whole row scan is skipped,
                    // and this method logs nothing further about it.
                    if (tableDataReader != null)
                    {
                        // Counts completed blocks of 100000 column reads. It is used only to
                        // number the progress messages.
                        int recordProgressIndicator = 0;
                        // Set to true once before the loop and never reset inside it. After the
                        // first problem found in any row, every later logging call in this scan
                        // receives false. Each check that finds a problem logs first and then sets
                        // it false, so the call reporting that problem still receives the value it
                        // had before.
                        bool recordValid = true;

                        // For each record in the table
                        int currentItemBatch = 0;
                        // Holds the text of the last value read. The checks below read the columns
                        // again through the typed getters rather than using this text.
                        string errorValueTemp = string.Empty;
                        // ProcessCancelled is tested before Read, so a cancellation takes effect
                        // between rows and no further row is fetched once it is set. The row
                        // already read is checked in full before the test runs again.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableDataReader.Read())
                        {
                            // Built fresh for each row. It holds the columns whose read failed
                            // with InvalidOperationException, so the switch below skips those
                            // columns instead of reading them again through a typed getter.
                            List<string> failedFields = new List<string>();

                            // When invalidValueFields is empty this loop does nothing, and no
                            // batch progress messages are logged for the whole scan.
                            foreach (string invalidValueField in invalidValueFields)
                            {
                                try
                                {
                                    // Reading the column by name and turning it into text makes
                                    // the provider decode the stored value, and a value it cannot
                                    // decode throws here. DBNull converts to an empty string, so
                                    // null values pass this check.
                                    errorValueTemp = tableDataReader[invalidValueField].ToString();
                                }
                                catch (System.InvalidOperationException e)
                                {
                                    // The provider's message prefix chooses the wording. A decimal
                                    // the provider cannot determine gets the message about a value
                                    // too large for its field. Any other InvalidOperationException
                                    // is reported with its own message text.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Cannot read value from 'palloc.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", invalidValueField), "id", "Id", recordValid);
                                    else
                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Cannot read value from 'palloc.{0}'. Reason: {1}.", invalidValueField, e.Message), "id", "Id", recordValid);
                                    // Only this branch records the column in failedFields. A
                                    // failure caught by the general handler below is logged, but
                                    // it leaves the column in play for the switch checks on the
                                    // same row.
                                    failedFields.Add(invalidValueField);
                                    recordValid = false;
                                }
                                catch (Exception e)
                                {
                                    // Uses the same wording as the non-decimal
                                    // InvalidOperationException branch above, and applies it to
                                    // every other exception type.
                                    HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Cannot read value from 'palloc.{0}'. Reason: {1}.", invalidValueField, e.Message), "id", "Id", recordValid);
                                    recordValid = false;
                                }
                                // The counter advances once per column read, not once per row. For
                                // example, with all 12 columns in the list, reads reach 99996
                                // after 8333 rows, so the first batch message appears during row
                                // 8334.
                                currentItemBatch++;
                                // Reaching 100000 logs a numbered progress message and restarts
                                // the count, so the messages read batch 1, batch 2, and so on.
                                if (currentItemBatch == 100000)
                                {
                                    recordProgressIndicator++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", recordProgressIndicator));
                                    currentItemBatch = 0;
                                }
                            }

                            // Each date column is tested by position. The IsDBNull test must come
                            // first, because GetDateTime throws on a null column and the && stops
                            // before it is reached.
                            foreach (KeyValuePair<int, string> invalidDateField in invalidDateFields)
                            {
                                // Only non-null years before 1899 are examined. Findings here are
                                // logged with true as the last argument, and recordValid is left
                                // unchanged.
                                if 
                                (
                                    (tableDataReader.IsDBNull(invalidDateField.Key) == false) && 
                                    (tableDataReader.GetDateTime(invalidDateField.Key).Year < 1899)
                                )
                                {
                                    // The value is fetched a second time to build the message,
                                    // which prints the date in day, month, year order.
                                    DateTime badDate = tableDataReader.GetDateTime(invalidDateField.Key);

                                    // 1753 is the earliest year SQL Server's datetime type can
                                    // hold, so earlier years are errors and the years 1753 to 1898
                                    // are warnings. For example, 15/06/1700 is logged as an error
                                    // and 15/06/1800 as a suspect-date warning.
                                    if (badDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", badDate.ToString("dd/MM/yyyy"), invalidDateField.Value), "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", badDate.ToString("dd/MM/yyyy"), invalidDateField.Value), "id", "Unique ID", true);
                                }
                            }

                            // Special Case: records with state 2 are reported as warnings instead of errors
                            bool invalidIgnoreNulls = allFields.Contains("state") && (tableDataReader["state"].ToString() == "2");

                            // The state-2 flag only affects the empty-value checks for id,
                            // datecreated, datemodified, state, al_account and al_date, which it
                            // turns from errors into warnings. The code and range checks log the
                            // same way for every state. A null state converts to an empty string,
                            // so it never counts as state 2. Without a state column, Contains
                            // short-circuits and the indexer is never used.
                            foreach (KeyValuePair<int, string> mandatoryValueField in mandatoryValueFields)
                            {
                                // failedFields can only hold names that were in
                                // invalidValueFields. This skip therefore applies only to columns
                                // in both lists, such as id, al_val or al_fdec.
                                if (!failedFields.Contains(mandatoryValueField.Value)) // If there were no previous errors retrieving the source value
                                {
                                    // The case labels must match the names added to
                                    // mandatoryValueFields exactly, because a name with no
                                    // matching case passes through with no check. Each case tests
                                    // its own rule flag, so rule selection is repeated for every
                                    // row and every column.
                                    switch (mandatoryValueField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueRule) == true)
                                            {
                                                // An id is flagged when it is null, or when it is
                                                // zero outside a pre-migration check. During a
                                                // pre-migration check a zero id passes, but a null
                                                // id is still reported.
                                                if 
                                                (
                                                    tableDataReader.IsDBNull(mandatoryValueField.Key) || 
                                                    (tableDataReader.GetInt32Safe(mandatoryValueField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                )
                                                {
                                                    // The same message is sent either as a warning or as
                                                    // an error, depending on the state-2 flag computed
                                                    // for this row.
                                                    if (invalidIgnoreNulls) HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.id' value is empty but should have a value"), "id", "Id", recordValid);
                                                    else HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.id' value is empty but should have a value"), "id", "Id", recordValid);
                                                    recordValid = false;
                                                }
                                            }
                                            break; 
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueRule) == true)
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate, whatever value that member
                                                // holds. The null test comes first, so GetDateTime
                                                // is never called on a null.
                                                if (tableDataReader.IsDBNull(mandatoryValueField.Key) || tableDataReader.GetDateTime(mandatoryValueField.Key) == VariantBlankDate)
                                                {
                                                    if (invalidIgnoreNulls) HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.datecreated' value is empty but should have a value"), "id", "Id", recordValid);
                                                    else HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.datecreated' value is empty but should have a value"), "id", "Id", recordValid);
                                                    recordValid = false;
                                                }
                                            }
                                            break; 
                                        // Uses the same empty-date test and the same state-2
                                        // warning rule as datecreated.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueRule) == true)
                                            {
                                                if (tableDataReader.IsDBNull(mandatoryValueField.Key) || tableDataReader.GetDateTime(mandatoryValueField.Key) == VariantBlankDate)
                                                {
                                                    if (invalidIgnoreNulls) HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.datemodified' value is empty but should have a value"), "id", "Id", recordValid);
                                                    else HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.datemodified' value is empty but should have a value"), "id", "Id", recordValid);
                                                    recordValid = false;
                                                }
                                            }
                                            break; 
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueRule) == true)
                                            {
                                                // state is read as a 16-bit integer and zero counts
                                                // as empty, so a row whose state is null or 0 is
                                                // flagged. A null state is never state 2, so that
                                                // case is always reported as an error.
                                                if (tableDataReader.IsDBNull(mandatoryValueField.Key) || tableDataReader.GetInt16Safe(mandatoryValueField.Key) == 0)
                                                {
                                                    if (invalidIgnoreNulls) HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.state' value is empty but should have a value"), "id", "Id", recordValid);
                                                    else HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.state' value is empty but should have a value"), "id", "Id", recordValid);
                                                    recordValid = false;
                                                }
                                            }
                                            break; 
                                        case "al_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueRule) == true)
                                            {
                                                // An account counts as empty only when it is null or
                                                // when GetStringSafe returns exactly an empty
                                                // string.
                                                if (tableDataReader.IsDBNull(mandatoryValueField.Key) || tableDataReader.GetStringSafe(mandatoryValueField.Key) == "")
                                                {
                                                    if (invalidIgnoreNulls) HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.al_account' value is empty but should have a value"), "id", "Id", recordValid);
                                                    else HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_account' value is empty but should have a value"), "id", "Id", recordValid);
                                                    recordValid = false;
                                                }
                                            }
                                            break; 
                                        case "al_date":
                                            // al_date is also in the old-date list, but that test
                                            // skips nulls. A null al_date is therefore reported
                                            // only by this case.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValueRule) == true)
                                            {
                                                if (tableDataReader.IsDBNull(mandatoryValueField.Key) || tableDataReader.GetDateTime(mandatoryValueField.Key) == VariantBlankDate)
                                                {
                                                    if (invalidIgnoreNulls) HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.al_date' value is empty but should have a value"), "id", "Id", recordValid);
                                                    else HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_date' value is empty but should have a value"), "id", "Id", recordValid);
                                                    recordValid = false;
                                                }
                                            }
                                            break; 
                                        case "al_type":
                                            // al_type is checked under ValidCodeValueRule, not the
                                            // mandatory rule. A null is accepted, while any
                                            // non-null value outside the seven codes, including an
                                            // empty string, produces a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodeValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    string value = tableDataReader.GetStringSafe(mandatoryValueField.Key);
                                                    if 
                                                    (
                                                        ( value != "I") &&
                                                        ( value != "C") &&
                                                        ( value != "A") &&
                                                        ( value != "D") &&
                                                        ( value != "P") &&
                                                        ( value != "F") &&
                                                        ( value != "B")
                                                    )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Unrecognized code '{0}' in field 'palloc.{1}'. Recognized codes are 'A, B, C, D, F, I, P'", value.ToKeyDisplayText(), mandatoryValueField.Value), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_val":
                                            // The lower bound here is -99999999999 and the upper
                                            // bound below is 999999999999. Zero is excluded from
                                            // both tests by the currentValue != 0 condition. The
                                            // comparison itself is done by FieldValueIsLess on the
                                            // reader's column; currentValue is used only for the
                                            // zero test and the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = -99999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        // For al_val, al_dval and al_origval, out-of-range
                                                        // values are logged as warnings with "expected"
                                                        // wording. The foreign-value and other numeric
                                                        // columns further down log errors with "allowed"
                                                        // wording.
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.al_val' value '{0}' is less than the expected minimum value '{1}' for this field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            // The maximum test is independent of the minimum test:
                                            // each reads the column again, and each can log on the
                                            // same row. With both rules on, 1000000000000 fails
                                            // only here, and -100000000000 fails only the minimum
                                            // test above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 999999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.al_val' value '{0}' is greater than the expected maximum value '{1}' for this field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_dval":
                                            // Uses the same bounds, the same zero exclusion and
                                            // the same warning level as al_val.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = -99999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.al_dval' value '{0}' is less than the expected minimum value '{1}' for this field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 999999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.al_dval' value '{0}' is greater than the expected maximum value '{1}' for this field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_origval":
                                            // Uses the same bounds and warning level as al_val.
                                            // Each of the two tests reads the column again on its
                                            // own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = -99999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.al_origval' value '{0}' is less than the expected minimum value '{1}' for this field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 999999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Field 'palloc.al_origval' value '{0}' is greater than the expected maximum value '{1}' for this field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_payind":
                                            // The accepted codes are A, B, P and F. A null is
                                            // skipped, but an empty string is reported, unlike
                                            // al_ctype, al_rem and al_cheq, which accept an empty
                                            // value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodeValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    string value = tableDataReader.GetStringSafe(mandatoryValueField.Key);
                                                    if 
                                                    (
                                                        ( value != "A") &&
                                                        ( value != "B") &&
                                                        ( value != "P") &&
                                                        ( value != "F")
                                                    )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Unrecognized code '{0}' in field 'palloc.{1}'. Recognized codes are 'A, B, F, P'", value.ToKeyDisplayText(), mandatoryValueField.Value), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_payflag":
                                            // al_payflag is held to the range -9999 to 99999, and
                                            // out-of-range values are errors. For example, 100000
                                            // gives a greater-than error and -10000 a less-than
                                            // error, while 0 is never tested.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = -9999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_payflag' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 99999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_payflag' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_ctype":
                                            // An empty string is in the accepted set here and is
                                            // shown as [Empty] in the message. Null values are
                                            // skipped before the comparison.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodeValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    string value = tableDataReader.GetStringSafe(mandatoryValueField.Key);
                                                    if 
                                                    (
                                                        ( value != "") &&
                                                        ( value != "A") &&
                                                        ( value != "C") &&
                                                        ( value != "O") &&
                                                        ( value != "P")
                                                    )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Unrecognized code '{0}' in field 'palloc.{1}'. Recognized codes are '[Empty], A, C, O, P'", value.ToKeyDisplayText(), mandatoryValueField.Value), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_rem":
                                            // The accepted codes are empty, N, Y and X. Anything
                                            // else non-null, for example a lowercase y, produces a
                                            // warning, since the comparison is exact.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodeValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    string value = tableDataReader.GetStringSafe(mandatoryValueField.Key);
                                                    if 
                                                    (
                                                        ( value != "") &&
                                                        ( value != "N") &&
                                                        ( value != "Y") &&
                                                        ( value != "X")
                                                    )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Unrecognized code '{0}' in field 'palloc.{1}'. Recognized codes are '[Empty], N, X, Y'", value.ToKeyDisplayText(), mandatoryValueField.Value), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_cheq":
                                            // The accepted codes are empty, B, C, E, L and S. As
                                            // with the other code checks, the result is a warning
                                            // rather than an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodeValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    string value = tableDataReader.GetStringSafe(mandatoryValueField.Key);
                                                    if 
                                                    (
                                                        ( value != "") &&
                                                        ( value != "B") &&
                                                        ( value != "C") &&
                                                        ( value != "E") &&
                                                        ( value != "L") &&
                                                        ( value != "S")
                                                    )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Unrecognized code '{0}' in field 'palloc.{1}'. Recognized codes are '[Empty], B, C, E, L, S'", value.ToKeyDisplayText(), mandatoryValueField.Value), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_fval":
                                            // Uses the same numeric bounds as al_val, but failures
                                            // here are logged as errors with "allowed" wording
                                            // rather than as warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = -99999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_fval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 999999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_fval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_fdval":
                                            // Uses the same bounds and error level as al_fval. A
                                            // zero value skips both tests.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = -99999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_fdval' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 999999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_fdval' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_forigvl":
                                            // Uses the same bounds and error level as al_fval. The
                                            // min and max tests each depend only on their own rule
                                            // flag.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = -99999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_forigvl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 999999999999;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_forigvl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_fdec":
                                            // al_fdec must lie between 0 and 9. A value of 12
                                            // fails the maximum test, and -1 fails the minimum
                                            // test because it is non-zero and below 0. A value of
                                            // 0 skips both tests because of the non-zero
                                            // condition.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = 0;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_fdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 9;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_fdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_bacsid":
                                            // The bounds are -9 to 99. For example, 100 logs a
                                            // greater-than error and -10 logs a less-than error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = -9;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_bacsid' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 99;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_bacsid' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                        case "al_adjsv":
                                            // al_adjsv gets three independent checks that can each
                                            // log on one row: a code check accepting 0, 1 and 2 as
                                            // a warning, then minimum 0 and maximum 9 tests as
                                            // errors. A value of 5 gives only the code warning. A
                                            // value of 12 gives the code warning and the maximum
                                            // error, and -1 gives the code warning and the minimum
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCodeValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    // The code comparison uses decimal equality, which
                                                    // ignores scale, so a stored 1.0 equals 1 and is
                                                    // accepted.
                                                    decimal value = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    if 
                                                    (
                                                        ( value != 0) &&
                                                        ( value != 1) &&
                                                        ( value != 2) 
                                                    )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("palloc", tableDataReader, string.Format("Unrecognized code '{0}' in field 'palloc.{1}'. Recognized codes are '0, 1, 2'", value.ToKeyDisplayText(), mandatoryValueField.Value), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMinimumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal minimumResultValue;
                                                    minimumResultValue = 0;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsLess(mandatoryValueField.Key, minimumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_adjsv' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", currentValue, minimumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMaximumValueRule) == true)
                                            {
                                                if (!tableDataReader.IsDBNull(mandatoryValueField.Key))
                                                {
                                                    decimal currentValue = tableDataReader.GetDecimalSafe(mandatoryValueField.Key);
                                                    decimal maximumResultValue;
                                                    maximumResultValue = 9;
                                                    if (currentValue != 0 && tableDataReader.FieldValueIsGreater(mandatoryValueField.Key, maximumResultValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("palloc", tableDataReader, string.Format("Field 'palloc.al_adjsv' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", currentValue, maximumResultValue), "id", "Id", recordValid);
                                                        recordValid = false;
                                                    }
                                                }
                                            }
                                            break; 
                                    }
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether it reached the last row
                        // or stopped on a cancellation.
                        tableDataReader.Close();
                        tableDataReader = null;
                    }

                    // Closes the timing entry opened before the reader was requested.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,Summary,Invalid values");
                }

                // ####################################################################################
                // Check for duplicate values
                // ####################################################################################

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheckRule) == true)
                {
                    // The duplicate timing entry is logged even when the test inside is skipped
                    // because of cancellation or a pre-migration check.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,Summary,Duplicates");
                    // Duplicate ids are not looked for during a pre-migration check. This is the
                    // same mode in which the id case above lets a zero id pass.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled || IsPreMigrationHealthCheck))
                    {
                        // Without an id column there is nothing to group on, so the duplicate
                        // query is not run.
                        if (allFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Grouping by id with HAVING count(*) > 1 returns one row per repeated
                            // id value, not one per duplicate row, so three rows sharing id 7
                            // produce a single report. SQL groups null ids together, so several
                            // null ids also show up as one duplicate entry.
                            SqlDataReader rowReader = Database.GetDataReader(string.Format("SELECT [id], count(*) FROM [{0}] GROUP BY [id] HAVING count(*) > 1", "palloc"), "palloc");
                            if (rowReader != null)
                            {
                                int record = 0;

                                while (rowReader.Read())
                                {
                                    // The last argument is true for the first row and then for
                                    // every row that follows 100000 earlier ones, because the
                                    // counter resets at 100000. That means rows 1, 100001, 200001
                                    // and so on.
                                    HealthCheckerFeedback.LogTableError("palloc", rowReader, "Duplicate values '" + rowReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", record == 0);
                                    record++;
                                    if (record == 100000) record = 0;
                                }

                                // This loop has no cancellation test, so once the query has
                                // started it is read to the end before the reader is closed.
                                rowReader.Close();
                                rowReader = null;
                            }
                        }
                    }
                    // Closes the duplicate timing entry whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,Summary,Duplicates");
                }

                // ####################################################################################
                // Check for orphan records
                // ####################################################################################

                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordRule) == true)
                {
                    // Check Related Table pname
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("al_account"))
                    {
                        // Each orphan check needs both the child column in palloc and the key
                        // column in the parent table. If only the parent key is missing, the query
                        // is skipped, but the timing entry and phase message are still logged.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,pname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's column names come from a separate GetAllFieldNames call on
                        // pname, which is also passed palloc as a second argument.
                        string[] accountFields = Database.GetAllFieldNames("pname", "palloc");

                        if (accountFields.Contains("pn_account"))
                        {
                            // The left join keeps every palloc row, and the parent IS NULL test
                            // leaves only rows without a matching pname.pn_account. The <> '' test
                            // drops blank accounts. A null account also drops out, because
                            // comparing NULL with '' is not true in SQL. For example, a row with
                            // al_account X1 and no pname row X1 is returned.
                            SqlDataReader rowReader = Database.GetDataReader(string.Format("SELECT child.* FROM [{0}] child LEFT OUTER JOIN [{1}] parent on child.[{2}] = parent.[{3}] where parent.[{3}] is null and (child.[{2}] <> '') ", "palloc", "pname", "al_account", "pn_account"), "palloc");
                            if (rowReader != null)
                            {
                                int record = 0;

                                while (rowReader.Read())
                                {
                                    // Reading by name works because the query selects child.*,
                                    // which carries al_account and the id column named in the
                                    // call. The counter gives the same true-every-100000-rows
                                    // pattern as the duplicate loop.
                                    HealthCheckerFeedback.LogTableError("palloc", rowReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + rowReader["al_account"].ToKeyDisplayText() + "'", "id", "Id", record == 0);

                                    record++;
                                    if (record == 100000) record = 0;
                                }

                                rowReader.Close();
                                rowReader = null;
                            }
                        }

                        // Closes the pname timing entry, which is only opened when palloc has an
                        // al_account column.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,pname,Orphans");
                    }

                    // Check Related Table zxchg
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("al_fcurr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,zxchg,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] accountFields = Database.GetAllFieldNames("zxchg", "palloc");

                        if (accountFields.Contains("xc_curr"))
                        {
                            // Uses the same join pattern for the currency column al_fcurr against
                            // zxchg.xc_curr. Blank and null currency codes are not reported.
                            SqlDataReader rowReader = Database.GetDataReader(string.Format("SELECT child.* FROM [{0}] child LEFT OUTER JOIN [{1}] parent on child.[{2}] = parent.[{3}] where parent.[{3}] is null and (child.[{2}] <> '') ", "palloc", "zxchg", "al_fcurr", "xc_curr"), "palloc");
                            if (rowReader != null)
                            {
                                int record = 0;

                                while (rowReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("palloc", rowReader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + rowReader["al_fcurr"].ToKeyDisplayText() + "'", "id", "Id", record == 0);

                                    record++;
                                    if (record == 100000) record = 0;
                                }

                                rowReader.Close();
                                rowReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,zxchg,Orphans");
                    }

                    // Check Related Table ptran
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("al_unique"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.palloc,ptran,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] accountFields = Database.GetAllFieldNames("ptran", "palloc");

                        if (accountFields.Contains("id"))
                        {
                            // For ptran the key is numeric, so zero rather than an empty string
                            // marks a row with no link. A row with al_unique 0 or null is skipped,
                            // and any other value with no ptran.id match is reported.
                            SqlDataReader rowReader = Database.GetDataReader(string.Format("SELECT child.* FROM [{0}] child LEFT OUTER JOIN [{1}] parent on child.[{2}] = parent.[{3}] where parent.[{3}] is null and (child.[{2}] <> (0)) ", "palloc", "ptran", "al_unique", "id"), "palloc");
                            if (rowReader != null)
                            {
                                int record = 0;

                                while (rowReader.Read())
                                {
                                    // Like the other orphan loops, this one has no cancellation
                                    // test, so every returned row is logged before the reader is
                                    // closed.
                                    HealthCheckerFeedback.LogTableError("palloc", rowReader, "Referential integrity issue. No matching record can be found in 'ptran' for foreign key '" + rowReader["al_unique"].ToKeyDisplayText() + "'", "id", "Id", record == 0);

                                    record++;
                                    if (record == 100000) record = 0;
                                }

                                rowReader.Close();
                                rowReader = null;
                            }
                        }

                        // Closes the ptran timing entry, which is only opened when palloc has an
                        // al_unique column.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,ptran,Orphans");
                    }

                    // Log END
                    HealthCheckerFeedback.LogEndTime("DHC.Table.palloc,Orphans");
                }
            }

            // Runs for both an existing and a missing table, closing the phase opened by
            // LogPhaseStart at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
