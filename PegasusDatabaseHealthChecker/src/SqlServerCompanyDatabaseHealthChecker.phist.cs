/***********************************************************************
 *  SqlServerCompanyDatabaseHealthChecker
 *  This class contains the actual database integrity checks for Sql Server Company database.
 ***********************************************************************/
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using HealthCheckerExtensionMethods = Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods.HealthCheckerExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Scans the phist table for unreadable values, suspect dates, empty or out-of-range
        /// values, duplicate ids and rows whose pi_account has no matching pname row, reporting
        /// each finding through HealthCheckerFeedback as an error or a warning. Column lists are
        /// first built from the table's actual field names: the raw-read and suspect-date lists are
        /// gated by DoCheckRule when built, while the standard checks test their rules per row. One
        /// forward-only pass over SELECT * then runs three stages on each row: a raw read of listed
        /// columns, a suspect-date test, and per-column empty-value or range tests that skip any
        /// column whose raw read failed. The duplicate and orphan stages follow as separate grouped
        /// and joined queries, and the whole run sits between LogPhaseStart and LogPhaseEnd.
        /// </summary>
        private void ValidateTable_phist()
        {
            // The matching LogPhaseEnd at the bottom sits outside the table-exists test, so the
            // phase is closed whether or not phist is found.
            HealthCheckerFeedback.LogPhaseStart("Table phist", "phist", "Creditors History");

            // When phist is absent every check below is skipped and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("phist"))
            {
                // This array drives everything below: a check is registered only for a column
                // named here, and positions taken from it later index into the SELECT * reader, so
                // its order is relied on to match the column order that reader returns.
                string[] fieldNames = Database.GetAllFieldNames("phist");

                // Columns listed here get a plain read on every row so that a stored value the
                // provider cannot convert is reported per column. The list stays empty unless the
                // ShouldNotBeAnEmptyDate rule is on, in which case each of the sixteen named
                // columns that exists in the table is added.
                List<string> emptyDatesCheck = new List<string>();
                // The same rule is tested on each of these sixteen lines, so they all switch on or
                // off together; a table lacking pi_vat, for example, would yield fifteen entries
                // with the rule on and none with it off.
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("id")) emptyDatesCheck.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_age")) emptyDatesCheck.Add("pi_age");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_perdays")) emptyDatesCheck.Add("pi_perdays");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_turn")) emptyDatesCheck.Add("pi_turn");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_vat")) emptyDatesCheck.Add("pi_vat");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_cash")) emptyDatesCheck.Add("pi_cash");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_adjamt")) emptyDatesCheck.Add("pi_adjamt");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_outbal")) emptyDatesCheck.Add("pi_outbal");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_ordbal")) emptyDatesCheck.Add("pi_ordbal");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_avgdays")) emptyDatesCheck.Add("pi_avgdays");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_current")) emptyDatesCheck.Add("pi_current");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_period1")) emptyDatesCheck.Add("pi_period1");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_period2")) emptyDatesCheck.Add("pi_period2");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_period3")) emptyDatesCheck.Add("pi_period3");
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_period4")) emptyDatesCheck.Add("pi_period4");
                // Order of addition is the order in which the row loop reads the columns and
                // therefore the order in which their read failures are reported within a row.
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyDate) && fieldNames.Contains("pi_period5")) emptyDatesCheck.Add("pi_period5");

                // Each entry pairs the column's position in fieldNames with its name, so the row
                // loop can read by ordinal and still name the column in messages. Only
                // datecreated, datemodified and pi_pedate are eligible, and only under the
                // ShouldNotBeSuspectDate rule.
                List<KeyValuePair<int, string>> wrongDatesCheck = new List<KeyValuePair<int, string>>();
                // GetArrayIndex is called only after Contains has confirmed the name is present,
                // so the position it returns refers to an existing column.
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeSuspectDate) && fieldNames.Contains("datecreated")) wrongDatesCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeSuspectDate) && fieldNames.Contains("datemodified")) wrongDatesCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datemodified"), "datemodified"));
                // pi_pedate takes part only in the suspect-date stage; it has no entry in
                // allDataChecks and so is never tested for emptiness or range.
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeSuspectDate) && fieldNames.Contains("pi_pedate")) wrongDatesCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_pedate"), "pi_pedate"));

                // Unlike the two lists above, this one is built without any rule test: every
                // present column of the nineteen named is added, and each case of the switch in
                // the row loop checks its own rule before reading a value.
                List<KeyValuePair<int, string>> allDataChecks = new List<KeyValuePair<int, string>>();
                // id is read twice per row when the raw-read list also holds it, once as text and
                // once through GetInt32Safe in the switch below.
                if (fieldNames.Contains("id")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "id"), "id"));
                if (fieldNames.Contains("datecreated")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datemodified"), "datemodified"));
                // state is both checked here and read by name on every row to decide isTransfer,
                // so its presence decides whether empty-value findings are errors or warnings.
                if (fieldNames.Contains("state")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "state"), "state"));
                if (fieldNames.Contains("pi_age")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_age"), "pi_age"));
                if (fieldNames.Contains("pi_perdays")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_perdays"), "pi_perdays"));
                if (fieldNames.Contains("pi_turn")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_turn"), "pi_turn"));
                if (fieldNames.Contains("pi_vat")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_vat"), "pi_vat"));
                if (fieldNames.Contains("pi_cash")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_cash"), "pi_cash"));
                if (fieldNames.Contains("pi_adjamt")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_adjamt"), "pi_adjamt"));
                if (fieldNames.Contains("pi_outbal")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_outbal"), "pi_outbal"));
                if (fieldNames.Contains("pi_ordbal")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_ordbal"), "pi_ordbal"));
                if (fieldNames.Contains("pi_avgdays")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_avgdays"), "pi_avgdays"));
                if (fieldNames.Contains("pi_current")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_current"), "pi_current"));
                if (fieldNames.Contains("pi_period1")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_period1"), "pi_period1"));
                if (fieldNames.Contains("pi_period2")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_period2"), "pi_period2"));
                if (fieldNames.Contains("pi_period3")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_period3"), "pi_period3"));
                if (fieldNames.Contains("pi_period4")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_period4"), "pi_period4"));
                // Each name added here needs a case with the same spelling in the switch below;
                // the switch has no default branch, so a name with no case would be carried
                // through the loop without any test.
                if (fieldNames.Contains("pi_period5")) allDataChecks.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "pi_period5"), "pi_period5"));

                // The scan is skipped only when all three lists are empty; because allDataChecks
                // ignores the rules, that happens only when none of its nineteen columns exist in
                // the table.
                if (emptyDatesCheck.Count > 0 || wrongDatesCheck.Count > 0 || allDataChecks.Count > 0)
                {
                    // The phase message is logged once here; later messages during the scan carry
                    // a batch number instead.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The same key is passed to LogEndTime after the scan, and that call runs even
                    // when no reader is obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.phist,Summary,Invalid values");

                    // One reader streams every row and column of phist; all three per-row stages
                    // read from its current row, so only the while condition advances it.
                    SqlDataReader sqlReader = Database.GetDataReader("SELECT * FROM [phist]", "phist");

                    // A null reader skips the whole scan, but the end time after this block is
                    // still logged.
                    if (sqlReader != null)
                    {
                        // recordIterator and batch drive the progress messages only; neither
                        // affects which findings are logged.
                        int recordIterator = 0;
                        // newItem is passed as the last argument of most log calls in the scan and
                        // is set false after the first such finding, never being set back to true,
                        // so only the first of them in the whole table goes in with true; the
                        // suspect-date messages pass true each time instead.
                        bool newItem = true;
                        int batch = 0;
                        // tempValue is declared outside the loop and overwritten on every read.
                        string tempValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan at the next row boundary without reading another row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && sqlReader.Read())
                        {
                            //First, try and find out if there is a problem reading any value from DB as a basic datatype
                            List<string> columnsInError = new List<string>();

                            // columnsInError is created afresh for each row, so a column that
                            // failed to read on one row is still checked normally on the next.
                            foreach (string fieldname in emptyDatesCheck)
                            {
                                // Converting through ToString makes the provider produce the
                                // stored value, so a value it cannot represent throws here, where
                                // it can be reported with a readable reason.
                                try
                                {
                                    // The assignment is there so the read runs and any conversion
                                    // failure surfaces in the catch blocks below.
                                    tempValue = sqlReader[fieldname].ToString();
                                }
                                catch (System.InvalidOperationException ioex)
                                {
                                    // An exception whose message begins with this text gets a
                                    // fixed explanation that the stored value is too large for the
                                    // field; any other InvalidOperationException is reported with
                                    // its own message text appended.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, "Cannot read value from 'phist." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", newItem);
                                    else
                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, "Cannot read value from 'phist." + fieldname + "'. Reason: " + ioex.Message + ".", "id", "Unique ID", newItem);

                                    //Keep track of any fields that could not be read properly
                                    columnsInError.Add(fieldname);

                                    // Only this branch adds the column to columnsInError; the
                                    // general catch below logs the failure but leaves the column
                                    // eligible for the standard checks on the same row.
                                    newItem = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception type is reported with its message and
                                    // the loop carries on with the next column of the same row.
                                    HealthCheckerFeedback.LogTableError("phist", sqlReader, "Cannot read value from 'phist." + fieldname + "'. Reason: " + ex.Message + ".", "id", "Unique ID", newItem);
                                    newItem = false;
                                }

                                // The counter advances once per column read attempt rather than
                                // once per row: with all sixteen columns present, a batch message
                                // appears every 6,250 rows, since 16 × 6,250 = 100,000.
                                recordIterator++;
                                // Resetting to zero after each message makes the next batch count
                                // from scratch, while batch keeps climbing, so messages read batch
                                // 1, batch 2 and so on.
                                if (recordIterator == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    recordIterator = 0;
                                }
                            }

                            //Now try to find suspect dates (ie before 01/01/1753 or very old dates)
                            foreach (KeyValuePair<int, string> pair in wrongDatesCheck)
                            {
                                // GetDateTime is called only after IsDBNull rules out a null, and
                                // any year from 1899 onward passes silently; a date of 15/06/1900,
                                // for example, is not reported.
                                if (!sqlReader.IsDBNull(pair.Key) && sqlReader.GetDateTime(pair.Key).Year < 1899)
                                {
                                    // The value is read again for the year split and the message
                                    // text below.
                                    DateTime dtValue = sqlReader.GetDateTime(pair.Key);
                                    // A year before 1753 is an error and a year from 1753 to 1898
                                    // a warning: 1700 logs an error, 1850 a warning. Both messages
                                    // format the date as day, month and four-digit year.
                                    if (dtValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, "Invalid date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, "Suspect date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            //Next perform standard data checks
                            bool isTransfer = fieldNames.Contains("state") && sqlReader["state"].ToString() == "2";

                            // isTransfer, set just above, is true only when the table has a state
                            // column whose text is exactly "2"; such rows get warnings instead of
                            // errors in the four empty-value cases, while range findings keep
                            // their level.
                            foreach (KeyValuePair<int, string> pair in allDataChecks)
                            {
                                // Columns whose raw read threw InvalidOperationException on this
                                // row are skipped, so a value already reported as unreadable is
                                // not read again by the tests below.
                                if (!columnsInError.Contains(pair.Value))
                                {
                                    // Each case reads by ordinal through pair.Key, the position
                                    // taken from fieldNames when the list was built.
                                    switch (pair.Value)
                                    {
                                        case "id":
                                            // The empty-value rule is tested per case and per row,
                                            // so turning it off silences the four empty-value
                                            // cases while the range cases still run.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyValue))
                                            {
                                                // && binds tighter than ||, so a null id is reported
                                                // in every mode, while a zero id is reported only
                                                // outside a pre-migration check; an id of 0 during a
                                                // pre-migration run passes.
                                                if (sqlReader.IsDBNull(pair.Key) || sqlReader.GetInt32Safe(pair.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Transfer rows get a warning and all others an
                                                    // error, with the same message text in both
                                                    // branches.
                                                    if (isTransfer)
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, "Field 'phist.id' value is empty but should have a value", "id", "Unique ID", newItem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, "Field 'phist.id' value is empty but should have a value", "id", "Unique ID", newItem);

                                                    // After this point every later finding in the scan
                                                    // is logged with newItem false.
                                                    newItem = false;
                                                }
                                            }
                                            break;
                                        // datecreated is tested here for emptiness and, under its
                                        // own rule, in the suspect-date stage above, so one row
                                        // can produce both kinds of finding for this column.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyValue))
                                            {
                                                // A null or a value equal to VariantBlankDate counts
                                                // as empty; any other date, however old, passes here
                                                // and is left to the suspect-date stage.
                                                if (sqlReader.IsDBNull(pair.Key) || sqlReader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (isTransfer)
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, "Field 'phist.datecreated' value is empty but should have a value", "id", "Unique ID", newItem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, "Field 'phist.datecreated' value is empty but should have a value", "id", "Unique ID", newItem);

                                                    // A row missing both datecreated and datemodified
                                                    // produces two separate reports, one from each case.
                                                    newItem = false;
                                                }
                                            }
                                            break;
                                        // Same test as datecreated, applied to the modification
                                        // date.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyValue))
                                            {
                                                // The comparison is an exact match against
                                                // VariantBlankDate; a date one day away from it is
                                                // treated as filled in.
                                                if (sqlReader.IsDBNull(pair.Key) || sqlReader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (isTransfer)
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, "Field 'phist.datemodified' value is empty but should have a value", "id", "Unique ID", newItem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, "Field 'phist.datemodified' value is empty but should have a value", "id", "Unique ID", newItem);

                                                    // As in the other empty-value cases, a transfer row
                                                    // still clears newItem even though it only logged a
                                                    // warning.
                                                    newItem = false;
                                                }
                                            }
                                            break;
                                        // state decides the transfer flag used by the other cases
                                        // on this row, yet is itself checked like any other
                                        // required column.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeAnEmptyValue))
                                            {
                                                // A null state gives empty text, so isTransfer is
                                                // false for that row and the error branch below is
                                                // the one taken.
                                                if (sqlReader.IsDBNull(pair.Key) || sqlReader.GetInt16Safe(pair.Key) == 0)
                                                {
                                                    if (isTransfer)
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, "Field 'phist.state' value is empty but should have a value", "id", "Unique ID", newItem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, "Field 'phist.state' value is empty but should have a value", "id", "Unique ID", newItem);

                                                    // The transfer test here reuses the flag computed
                                                    // before the switch, not the value just read.
                                                    newItem = false;
                                                }
                                            }
                                            break;
                                        // pi_age and pi_perdays are the only range-checked columns
                                        // whose findings are errors; the remaining thirteen pi_
                                        // columns report warnings.
                                        case "pi_age":
                                            //pi_age: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                // A null skips the test entirely, so an absent
                                                // pi_age is never reported by this stage.
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    // The decimal value feeds the zero test and the
                                                    // message text, while the comparison itself is left
                                                    // to FieldValueIsLess on the column ordinal.
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-99;
                                                    // Zero skips the comparison; otherwise a value below
                                                    // -99 is logged, so -150 gives an error while -99
                                                    // itself passes.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, String.Format("Field 'phist.pi_age' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decCheckingValue), "id", "Unique ID", newItem);
                                                        // The message embeds the decimal read above, not the
                                                        // raw field, so what is shown is GetDecimalSafe's
                                                        // result.
                                                        newItem = false;
                                                    }
                                                }
                                            }

                                            //pi_age: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                // The value is read again for this side, so with
                                                // both rules on GetDecimalSafe runs twice for this
                                                // column on each row.
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)999;
                                                    // 999 passes and 1,000 is logged as an error; the
                                                    // minimum and maximum tests stand alone, so with
                                                    // only one rule on only that side is checked.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, String.Format("Field 'phist.pi_age' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decCheckingValue), "id", "Unique ID", newItem);
                                                        // A value can fail at most one of the two sides,
                                                        // since none is both below -99 and above 999.
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_perdays uses the same -99 to 999 limits and the same
                                        // error level as pi_age.
                                        case "pi_perdays":
                                            //pi_perdays: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-99;
                                                    // For example -100 gives an error, while -50 and 0
                                                    // pass.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, String.Format("Field 'phist.pi_perdays' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }

                                            //pi_perdays: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)999;
                                                    // For example 1,200 gives an error and 365 passes.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("phist", sqlReader, String.Format("Field 'phist.pi_perdays' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // From here on each column reports warnings with
                                        // "expected" in the wording, rather than the errors and
                                        // "allowed" wording used for pi_age and pi_perdays.
                                        case "pi_turn":
                                            //pi_turn: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    // The lower bound has thirteen nines and the upper
                                                    // bound fourteen: values from -9,999,999,999,999 to
                                                    // 99,999,999,999,999 pass, so -10,000,000,000,000 is
                                                    // reported while 50,000,000,000,000 is not.
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_turn' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        // Clearing newItem here affects every later finding
                                                        // in the scan, errors included.
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_turn: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    // 100,000,000,000,000 is reported and
                                                    // 99,999,999,999,999 passes.
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_turn' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_vat shares pi_turn's bounds and warning level.
                                        case "pi_vat":
                                            //pi_vat: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    // -10,000,000,000,000 is reported as a warning,
                                                    // -9,999,999,999,999 passes.
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_vat' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_vat: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                // A null skips the maximum test just as it skips the
                                                // minimum, so nulls never produce range findings.
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_vat' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same limits as pi_turn; the two sides read the value
                                        // separately, so GetDecimalSafe runs twice for this column
                                        // when both rules are on.
                                        case "pi_cash":
                                            //pi_cash: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    // As elsewhere, zero never reaches the comparison,
                                                    // which only matters if FieldValueIsLess would treat
                                                    // zero differently from the decimal value.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_cash' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_cash: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_cash' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_adjamt uses the same thirteen- and fourteen-digit
                                        // limits; a negative value such as -250.00 passes, because
                                        // the lower limit is far below it.
                                        case "pi_adjamt":
                                            //pi_adjamt: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_adjamt' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_adjamt: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    // 120,000,000,000,000 exceeds 99,999,999,999,999 and
                                                    // is logged as a warning.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_adjamt' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_outbal uses the same limits; a null balance skips
                                        // both tests and so is never reported by this stage.
                                        case "pi_outbal":
                                            //pi_outbal: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    // -20,000,000,000,000 would be logged; ordinary
                                                    // negative balances pass.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_outbal' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_outbal: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_outbal' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_ordbal has the same limits and warning level as the
                                        // other balance columns.
                                        case "pi_ordbal":
                                            //pi_ordbal: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_ordbal' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_ordbal: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    // Only values above 99,999,999,999,999 are logged;
                                                    // the decimal shown in the message is the one read
                                                    // just above.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_ordbal' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_avgdays has its own narrower limits, -999,999,999 to
                                        // 9,999,999,999, still at warning level.
                                        case "pi_avgdays":
                                            //pi_avgdays: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    // -1,000,000,000 is reported and -999,999,999
                                                    // passes.
                                                    decimal decMinValue = (decimal)-999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_avgdays' value '{0}' is less than the expected minimum value '-999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_avgdays: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    // The upper bound has ten digits while the lower has
                                                    // nine: 10,000,000,000 is reported and 9,999,999,999
                                                    // passes.
                                                    decimal decMaxValue = (decimal)9999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_avgdays' value '{0}' is greater than the expected maximum value '9999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_current returns to the -9,999,999,999,999 to
                                        // 99,999,999,999,999 limits used by pi_turn.
                                        case "pi_current":
                                            //pi_current: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    // A current balance of -10,000,000,000,000 is
                                                    // reported; any value from -9,999,999,999,999 upward
                                                    // passes this side.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_current' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_current: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_current' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The five period columns share these limits, each in its
                                        // own case, so adding another period column needs both a
                                        // new allDataChecks entry and a new case with the same
                                        // name.
                                        case "pi_period1":
                                            //pi_period1: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    // For example -12,000,000,000,000 in pi_period1
                                                    // gives a warning, while -5,000.00 passes.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period1' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_period1: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period1' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_period2 repeats pi_period1's limits and level
                                        // exactly.
                                        case "pi_period2":
                                            //pi_period2: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period2' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_period2: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    // 150,000,000,000,000 in pi_period2 would be
                                                    // reported as above the maximum.
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period2' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_period3 uses the same limits; each column is tested
                                        // independently, so one row can yield several range
                                        // warnings.
                                        case "pi_period3":
                                            //pi_period3: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period3' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_period3: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period3' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_period4 follows the same pattern as the other
                                        // periods.
                                        case "pi_period4":
                                            //pi_period4: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period4' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_period4: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period4' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pi_period5 is the last case; after it the loop moves to
                                        // the next entry in allDataChecks.
                                        case "pi_period5":
                                            //pi_period5: Check for Minimum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeBelowAllowedMinimum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMinValue = (decimal)-9999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsLess(pair.Key, decMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period5' value '{0}' is less than the expected minimum value '-9999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            //pi_period5: Check for Maximum Value
                                            if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOverAllowedMaximum))
                                            {
                                                if (!sqlReader.IsDBNull(pair.Key))
                                                {
                                                    decimal decCheckingValue = sqlReader.GetDecimalSafe(pair.Key);
                                                    decimal decMaxValue = (decimal)99999999999999;
                                                    if (decCheckingValue != 0 && sqlReader.FieldValueIsGreater(pair.Key, decMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("phist", sqlReader, String.Format("Field 'phist.pi_period5' value '{0}' is greater than the expected maximum value '99999999999999' for this field", decCheckingValue), "id", "Unique ID", newItem);
                                                        newItem = false;
                                                    }
                                                }
                                            }
                                            // No later code in the loop depends on which case ran;
                                            // the next iteration takes the next column.
                                            break;
                                    }
                                }
                            }
                        }

                        //Close the reader and break the connection
                        sqlReader.Close();
                        // Close runs once the loop exits, whether rows ran out or cancellation
                        // stopped it, so the connection is released before the duplicate query
                        // opens its own reader.
                        sqlReader = null;
                    }
                    // Logged even when the reader was null, pairing with the start time taken
                    // before the scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phist,Summary,Invalid values");
                }

                //=======================================================================================================
                //Check for duplicates
                //=======================================================================================================
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeDuplicate))
                {
                    // The duplicate stage runs only with its rule on; its timing is logged even
                    // when cancellation, a pre-migration run or a missing id column skips the
                    // query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.phist,Summary,Duplicates");

                    // Pre-migration runs skip the duplicate-id check, as the id empty-value test
                    // above also lets zero ids through in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        //Duplicate checks on "id"
                        SqlDataReader sqlDuplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [phist] GROUP BY [id] HAVING count(*) > 1", "phist");
                        // The grouped query yields one row per id value that occurs more than
                        // once, so an id stored three times gives one report, not three; NULL ids
                        // form a single group in SQL, so several null ids would be reported once.
                        // A null reader skips the stage.
                        if (sqlDuplicateReader != null)
                        {
                            // Here recordIterator only decides the last argument of LogTableError:
                            // true for the first duplicate group, then false.
                            int recordIterator = 0;

                            // Unlike the row scan, this loop does not test for cancellation, so
                            // once started it reports every duplicate group.
                            while (sqlDuplicateReader.Read())
                            {
                                // The duplicated value shown comes from GetExpression applied to
                                // the current row's id.
                                HealthCheckerFeedback.LogTableError("phist", sqlDuplicateReader, "Duplicate values '" + HealthCheckerExtensionMethods.GetExpression(sqlDuplicateReader, "id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordIterator == 0);

                                recordIterator++;
                                // Wrapping at 100,000 makes the 1st, 100,001st, 200,001st and so
                                // on reports pass true.
                                if (recordIterator == 100000) recordIterator = 0;
                            }

                            //Close the reader and break the connection
                            sqlDuplicateReader.Close();
                            // The reader is closed before the orphan stage opens its own.
                            sqlDuplicateReader = null;
                        }
                    }
                    // Pairs with the start time above and runs for every run with the duplicate
                    // rule on.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phist,Summary,Duplicates");
                }

                //=================================================================================
                //ORPHAN checks
                //=================================================================================
                if (DoCheckRule(HealthCheckerRuleTypes.ShouldNotBeOrphan))
                {
                    //Check if the child table contains a parent key (if not, it is not an orphan)
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("pi_account"))
                    {
                        // Orphan timing starts only when the run is not cancelled and phist has
                        // pi_account; otherwise neither this start nor the end inside this block
                        // is logged.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.phist,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's field list is fetched so the join below is attempted only
                        // when pname has pn_account; without that column the query would name a
                        // column SQL Server cannot find.
                        string[] parentFields = Database.GetAllFieldNames("pname", "phist");

                        if (parentFields.Contains("pn_account"))
                        {
                            //Query to find children with no parent
                            SqlDataReader sqlDR = Database.GetDataReader("SELECT child.* FROM [phist] child LEFT OUTER JOIN [pname] parent on child.[pi_account] = parent.[pn_account] where parent.[pn_account] is null and (child.[pi_account] <> '') ", "phist");

                            // The left join keeps every phist row and leaves parent columns null
                            // where no pname row has the same account, so the null filter selects
                            // unmatched rows. A blank pi_account is excluded by the last
                            // condition, and a null pi_account drops out too, because comparing
                            // null with '' is not true in SQL.
                            if (sqlDR != null)
                            {
                                // As in the duplicate stage, the counter only sets the last log
                                // argument: true for the first orphan and after each 100,000 more.
                                int recordIterator = 0;
                                // There is no cancellation test in this loop; each unmatched row
                                // is reported once.
                                while (sqlDR.Read())
                                {
                                    // The foreign key value is formatted by ToKeyDisplayText for
                                    // the message, and "id" and "Unique ID" are passed as in every
                                    // other report in this method.
                                    HealthCheckerFeedback.LogTableError("phist", sqlDR, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + sqlDR["pi_account"].ToKeyDisplayText() + "'", "id", "Unique ID", recordIterator == 0);

                                    recordIterator++;

                                    // With 250,000 orphans, the reports at positions 1, 100,001
                                    // and 200,001 pass true and all others false.
                                    if (recordIterator == 100000)
                                    {
                                        // Only the counter resets here; unlike the row scan, no
                                        // batch message is logged.
                                        recordIterator = 0;
                                    }
                                }

                                //Close the sql reader and break the connection
                                sqlDR.Close();
                                // The reader is closed before the orphan timing ends.
                                sqlDR = null;
                            }
                        }
                        // Closes the orphan timing opened above, including when pname lacks
                        // pn_account and no query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.phist,pname,Orphans");
                    }
                    // Logged whenever the orphan rule is on, including when cancellation or a
                    // missing pi_account skipped the timing start inside this block.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.phist,Orphans");
                }
            }
            // Closes the phase opened at the start for present and absent tables alike, after
            // every stage has finished or been skipped.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
