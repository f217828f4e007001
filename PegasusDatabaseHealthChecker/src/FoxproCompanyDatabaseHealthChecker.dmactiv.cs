/*
 * Checks the dmactiv table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback, all inside one method of a partial checker class. Once it confirms the
 * table exists, it reads the field names and builds three lists of per-field checks. Each list
 * keeps only fields the table has, and two of the lists also drop checks whose rule is switched
 * off. One reader then walks the rows once, applying read, old-date, empty-value, allowed-code and
 * numeric-range checks, linked by a shared flag and a per-row skip list. Grouped queries then look
 * for duplicate keys, and left joins find rows whose codes or ids have no parent record.
 */
#pragma warning disable 1591

using System.Data.OleDb;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using static Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
    /// <summary>
    /// Runs the dmactiv stages in a fixed order: the row scan, then the duplicate queries, then the
    /// orphan queries, each bracketed by LogStartTime and LogEndTime under its own key. It returns
    /// nothing; its only output is the calls it makes on HealthCheckerFeedback. Rule switches come
    /// from DoCheckRule and the pre-migration mode from IsPreMigrationHealthCheck, so the same data
    /// can give different findings depending on how the run is set up. A cancel request stops the
    /// row scan between rows and keeps later duplicate and orphan queries from starting.
    /// </summary>
    private void ValidateTable_dmactiv()
    {
            // Opens the phase for this table. LogPhaseEnd at the end of the method closes it, and
            // that call is reached on any normal return whether or not the table exists, so the
            // phase start and end stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table dmactiv", "dmactiv", "Activities");

            // When the table is missing, no check runs and no finding is logged here. Control goes
            // straight to LogPhaseEnd, so an absent dmactiv produces only the phase start and end.
            if (Database.DoesTableExist("dmactiv"))
            {

                // Most later decisions test this array with Contains, so a table that lacks a
                // column simply has that column's checks left out rather than read by a name the
                // reader does not have. The empty second argument is passed unchanged to
                // GetAllFieldNames; whatever it selects is decided inside that method.
                string[] fieldNames = Database.GetAllFieldNames("dmactiv", "");

                // VALIDATE EMPTY VALUES
                List<string> emptyFields = new List<string>();
                // In the scan, the fields in this list are read by name inside a try block, and
                // the check is whether that read succeeds. The value read is not compared with
                // anything. A failed read is logged, and for an InvalidOperationException the
                // field also goes onto that row's skip list, so the switch further down does not
                // check it again for that row. Because every line repeats the
                // RuleIdRecordTypeEmpty test, turning the rule off leaves this list empty and the
                // read step does nothing.
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("id")) emptyFields.Add("id");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("activid")) emptyFields.Add("activid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("starttime")) emptyFields.Add("starttime");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("duration")) emptyFields.Add("duration");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("remindmins")) emptyFields.Add("remindmins");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("ownerid")) emptyFields.Add("ownerid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("createdid")) emptyFields.Add("createdid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("groupid")) emptyFields.Add("groupid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("helpid")) emptyFields.Add("helpid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("activcolor")) emptyFields.Add("activcolor");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("frequency")) emptyFields.Add("frequency");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("every")) emptyFields.Add("every");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("yearuntil")) emptyFields.Add("yearuntil");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("sprojid")) emptyFields.Add("sprojid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("servid")) emptyFields.Add("servid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("clearedid")) emptyFields.Add("clearedid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("nemailopt")) emptyFields.Add("nemailopt");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("timetaken")) emptyFields.Add("timetaken");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("cost")) emptyFields.Add("cost");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("recurid")) emptyFields.Add("recurid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("seriesid")) emptyFields.Add("seriesid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("callstatus")) emptyFields.Add("callstatus");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("charge")) emptyFields.Add("charge");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("focauthid")) emptyFields.Add("focauthid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("billedby")) emptyFields.Add("billedby");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("stkinqty")) emptyFields.Add("stkinqty");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("stkoutqty")) emptyFields.Add("stkoutqty");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("servperiod")) emptyFields.Add("servperiod");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("eregid")) emptyFields.Add("eregid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("quantity")) emptyFields.Add("quantity");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("noteid")) emptyFields.Add("noteid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("follupid")) emptyFields.Add("follupid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("contid")) emptyFields.Add("contid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("payroll")) emptyFields.Add("payroll");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("repayby")) emptyFields.Add("repayby");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("issueby")) emptyFields.Add("issueby");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("returnby")) emptyFields.Add("returnby");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("jid")) emptyFields.Add("jid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("costedby")) emptyFields.Add("costedby");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("phaseid")) emptyFields.Add("phaseid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("issueid")) emptyFields.Add("issueid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("returnid")) emptyFields.Add("returnid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("rid")) emptyFields.Add("rid");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("fcrate")) emptyFields.Add("fcrate");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("fcdec")) emptyFields.Add("fcdec");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("fccharge")) emptyFields.Add("fccharge");
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("unitprice")) emptyFields.Add("unitprice");
                // The order of this list sets the order in which fields are read for each row, and
                // so the order of any read-failure messages for a row. It also sets how fast the
                // batch counter advances, because that counter moves once per entry per row.
                if (DoCheckRule(RuleIdRecordTypeEmpty) && fieldNames.Contains("unitcost")) emptyFields.Add("unitcost");


                // VALIDATE BLANK DATES
                List<KeyValuePair<int, string>> datesToCheckForBlanks = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with a field name. The scan's query selects
                // RecNo() as recno ahead of *, so reader column 0 is recno and each table field
                // sits one place later than in fieldNames. This holds if fieldNames follows the
                // table's column order and GetArrayIndex gives a zero-based position. For example,
                // if datecreated is the second name, at position 1, it is read at ordinal 2. The
                // name is used only in message text.
                if (DoCheckRule(RuleIdRecordTypeBlankDate) && fieldNames.Contains("datecreated")) datesToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(RuleIdRecordTypeBlankDate) && fieldNames.Contains("datemodified")) datesToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(RuleIdRecordTypeBlankDate) && fieldNames.Contains("startdate")) datesToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("startdate") + 1, "startdate"));
                if (DoCheckRule(RuleIdRecordTypeBlankDate) && fieldNames.Contains("dateuntil")) datesToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("dateuntil") + 1, "dateuntil"));
                if (DoCheckRule(RuleIdRecordTypeBlankDate) && fieldNames.Contains("billdate")) datesToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("billdate") + 1, "billdate"));
                // These ordinals depend on the SELECT list used by the scan. Adding or removing a
                // column before * in that query shifts every ordinal built here and in the
                // validValues list below. Both lists would then need a different offset than +1.
                if (DoCheckRule(RuleIdRecordTypeBlankDate) && fieldNames.Contains("repaydate")) datesToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("repaydate") + 1, "repaydate"));


                // VALIDATE INVALID VALUES
                List<KeyValuePair<int, string>> validValues = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is built without any rule test. Each switch
                // case checks its own rules later, for every row: RuleIdValidValues,
                // RuleIdRangeMinMaxAssertion, RuleIdDataTypeAssertion or RuleIdAllowedValues. A
                // non-empty list here is enough on its own to start the row scan, even when every
                // rule it would test is switched off.
                if (fieldNames.Contains("id")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is listed for its own null-or-zero test in the switch. Separately, its
                // value sets isDeleted for each row, and that flag turns empty-value errors into
                // warnings. isDeleted tests fieldNames directly, so it does not depend on this
                // entry.
                if (fieldNames.Contains("state")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("activid")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("activid") + 1, "activid"));
                if (fieldNames.Contains("startdate")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("startdate") + 1, "startdate"));
                if (fieldNames.Contains("starttime")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("starttime") + 1, "starttime"));
                if (fieldNames.Contains("duration")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("duration") + 1, "duration"));
                if (fieldNames.Contains("remindmins")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("remindmins") + 1, "remindmins"));
                // activtype and priority are the only entries here checked as text, and their only
                // test is for null or an empty string. No allowed-code or range test applies to
                // them.
                if (fieldNames.Contains("activtype")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("activtype") + 1, "activtype"));
                if (fieldNames.Contains("ownerid")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ownerid") + 1, "ownerid"));
                if (fieldNames.Contains("priority")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("priority") + 1, "priority"));
                if (fieldNames.Contains("activcolor")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("activcolor") + 1, "activcolor"));
                if (fieldNames.Contains("frequency")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("frequency") + 1, "frequency"));
                if (fieldNames.Contains("every")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("every") + 1, "every"));
                if (fieldNames.Contains("yearuntil")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("yearuntil") + 1, "yearuntil"));
                if (fieldNames.Contains("nemailopt")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nemailopt") + 1, "nemailopt"));
                if (fieldNames.Contains("timetaken")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("timetaken") + 1, "timetaken"));
                if (fieldNames.Contains("cost")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cost") + 1, "cost"));
                if (fieldNames.Contains("callstatus")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("callstatus") + 1, "callstatus"));
                if (fieldNames.Contains("charge")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("charge") + 1, "charge"));
                if (fieldNames.Contains("stkinqty")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("stkinqty") + 1, "stkinqty"));
                if (fieldNames.Contains("stkoutqty")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("stkoutqty") + 1, "stkoutqty"));
                if (fieldNames.Contains("servperiod")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("servperiod") + 1, "servperiod"));
                if (fieldNames.Contains("quantity")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("quantity") + 1, "quantity"));
                if (fieldNames.Contains("jid")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("jid") + 1, "jid"));
                if (fieldNames.Contains("issueid")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("issueid") + 1, "issueid"));
                if (fieldNames.Contains("returnid")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("returnid") + 1, "returnid"));
                if (fieldNames.Contains("rid")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("rid") + 1, "rid"));
                if (fieldNames.Contains("fcrate")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fcrate") + 1, "fcrate"));
                if (fieldNames.Contains("fcdec")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fcdec") + 1, "fcdec"));
                if (fieldNames.Contains("fccharge")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("fccharge") + 1, "fccharge"));
                if (fieldNames.Contains("unitprice")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("unitprice") + 1, "unitprice"));
                // Only names found in fieldNames are added, so a switch case whose column is
                // missing never runs. The ordinal stored with each name is used for every read in
                // that name's case, except the isDeleted lookup, which reads state by name.
                if (fieldNames.Contains("unitcost")) validValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("unitcost") + 1, "unitcost"));

                // The scan opens a reader only when at least one of the three lists has entries.
                // Because validValues is filled without rule tests, this is false only when both
                // rule-gated lists are empty and the table has none of the validValues fields. For
                // example, with both record-type rules off, a table with an id column still gets a
                // full read of all its rows.
                if (emptyFields.Count > 0 || datesToCheckForBlanks.Count > 0 || validValues.Count > 0)
                {

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Starts the timing for the scan. The matching LogEndTime follows the reader
                    // block, so it is logged even when the reader comes back null and no row is
                    // read.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,Summary,Invalid values");

                    // RecNo() comes first as recno, ahead of the table's own columns. The feedback
                    // calls receive the reader itself, so the recno value is there for them. This
                    // extra first column is also what the +1 in every ordinal above accounts for.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmactiv", "dmactiv", "");
                    // A null reader skips the whole scan without any message from this method. The
                    // timing key opened above is still closed after this block.
                    if (dr != null)
                    {

                        // The counter advances once per field read in the empty-field step, not
                        // once per row. With 10 fields in emptyFields, a batch message appears
                        // every 10,000 rows. With emptyFields empty, the counter never moves and
                        // no batch message appears during the scan.
                        int rowsProcessed = 0;
                        // only log a warning the first instance of each field every time
                        bool logAsWarningInsteadOfError = true;

                        // Numbers the progress messages from 1 upward. It is only incremented when
                        // rowsProcessed reaches 100000, just before that counter goes back to
                        // zero.
                        int currentBatchNo = 0;

                        // Holds the last value read in the empty-field step. The read is what
                        // matters, because converting the column value is where the provider
                        // throws for data it cannot turn into a .NET value.
                        string currentFieldValue = string.Empty;

                        // ProcessCancelled is tested before each Read, so a cancel takes effect
                        // between rows. A row already started finishes all of its checks. Leaving
                        // the loop either way, by cancel or at the end of the data, reaches the
                        // Close call below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Recreated for every row. It holds the names of fields whose read
                            // failed with InvalidOperationException in this row, so the switch
                            // skips them for this row only.
                            List<string> thisTableColumnsEmpty = new List<string>();

                            foreach (string emptyField in emptyFields)
                            {
                                try
                                {
                                    // dr[name] looks the column up by name, so this step does not
                                    // rely on the ordinal offset used by the date step and the
                                    // switch. ToString forces the value to be fetched and
                                    // converted, and that is where the exceptions caught below are
                                    // raised.
                                    currentFieldValue = dr[emptyField].ToString();
                                } catch (InvalidOperationException e)
                                {
                                    // Give more informative error message depending on underlying data cause - there is a limit to what can be stored in a decimal, e.g. "56161543865478451216216874687465156218751" is much too large for a decimal
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmactiv", dr, "Cannot read value from 'dmactiv." + emptyField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "activid", "Activity ID", logAsWarningInsteadOfError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmactiv", dr, "Cannot read value from 'dmactiv." + emptyField + "'. Reason: " + e.Message + ".", "activid", "Activity ID", logAsWarningInsteadOfError);

                                    // This is here for future field traversal reasons.
                                    thisTableColumnsEmpty.Add(emptyField);
                                    // Clearing the shared flag here means that a read failure on
                                    // the very first row can use up the single true value before
                                    // any value check has run.
                                    logAsWarningInsteadOfError = false;
                                
                                } catch (Exception e)
                                {
                                    // Any other exception is logged with its message, but the
                                    // field is not added to the skip list. For this row the switch
                                    // may therefore still try to read the same column through its
                                    // own calls.
                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Cannot read value from 'dmactiv." + emptyField + "'. Reason: " + e.Message + ".", "activid", "Activity ID", logAsWarningInsteadOfError);
                                    logAsWarningInsteadOfError = false;
                                }
                                // Tracing three fields in emptyFields: 33,333 rows give 99,999
                                // reads, so the first field of row 33,334 makes the count 100,000.
                                // That read triggers "batch 1" and resets the counter to zero. The
                                // check sits after the try and catch, so failed reads count too.
                                if (++rowsProcessed == 100000)
                                {
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", ++currentBatchNo));
                                    rowsProcessed = 0;
                                }
                            }

                            // Runs only for date fields collected while RuleIdRecordTypeBlankDate
                            // was on. Unlike the empty-field step, these reads are outside any try
                            // block.
                            foreach (KeyValuePair<int, string> keyValuePair in datesToCheckForBlanks)
                            {
                                // A date is examined only when it is not null and its year is
                                // before 1899. The value is then read again for the message.
                                // Tracing it: year 1752 logs an error, year 1800 logs a warning,
                                // and year 1899 or later logs nothing. These calls identify the
                                // row by id instead of activid and ask for immediate feedback.
                                if (!dr.IsDBNull(keyValuePair.Key) && dr.GetDateTime(keyValuePair.Key).Year < 1899)
                                {
                                    DateTime dt = dr.GetDateTime(keyValuePair.Key);
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmactiv", dr, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", doGiveImmediateFeedback: true);
                                }
                            }

                            // state is compared as text with "2", and a match marks the row as
                            // deleted. Deleted rows get warnings instead of errors from the
                            // RuleIdValidValues empty checks only. Range and allowed-code findings
                            // do not look at this flag. The Contains test keeps dr["state"] from
                            // being read when the column is missing.
                            bool isDeleted = fieldNames.Contains("state") && dr["state"].ToString() == "2";

                            // Walks the fields in the order validValues was built. Each entry's
                            // Key is the shifted ordinal used by every IsDBNull and Get call in
                            // that field's case.
                            foreach (KeyValuePair<int, string> keyValuePair in validValues)
                            {
                                // Don't process a field multiple times if it's not empty, but has an invalid value
                                if (thisTableColumnsEmpty.Contains(keyValuePair.Value))
                                    continue;

                                // Case labels match the names added to validValues. There is no
                                // default case, so a listed name without a case does nothing.
                                // Inside a case the checks run one after another, so a single
                                // value can produce more than one finding.
                                switch (keyValuePair.Value)
                                {
                                        // id is the only empty-value check that also looks at
                                        // IsPreMigrationHealthCheck.
                                        case "id":
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            // && binds tighter than ||, so the test reads as null
                                            // OR (zero AND not pre-migration). A null id is
                                            // flagged in every mode, while a zero id is flagged
                                            // only outside a pre-migration check. Tracing it: id 0
                                            // with IsPreMigrationHealthCheck true gives no
                                            // finding, and a null id with the same setting gives a
                                            // finding.
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetDecimalSafe(keyValuePair.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // The row's deleted state changes only the severity.
                                                // The message and key columns are the same in both
                                                // branches.
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.id' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.id' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                // Clearing the flag after either branch means the
                                                // first finding of the scan uses up the true value,
                                                // whether it was logged as a warning or as an error.
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // A null value or one equal to VariantBlankDate counts as
                                        // empty. A very old but non-blank date passes this test.
                                        // Only the old-date step, which runs only under
                                        // RuleIdRecordTypeBlankDate, reports such a date.
                                        case "datecreated":
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.datecreated' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.datecreated' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // Same test as datecreated: a null value or one equal to
                                        // VariantBlankDate is empty. Any other date passes here,
                                        // however old it is.
                                        case "datemodified":
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.datemodified' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.datemodified' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // state is read through GetInt16Safe here, while isDeleted
                                        // reads the same column as text. Null or 0 counts as
                                        // empty.
                                        case "state":
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetInt16Safe(keyValuePair.Key) == 0)
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.state' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.state' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // Unlike id, a zero activid is flagged in pre-migration
                                        // checks as well. The same column is also checked for
                                        // duplicates later, when its rule is on.
                                        case "activid":
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetDecimalSafe(keyValuePair.Key) == 0)
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.activid' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.activid' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // Same blank-date test as datecreated. A non-blank
                                        // startdate passes whatever its year.
                                        case "startdate":
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetDateTime(keyValuePair.Key) == VariantBlankDate)
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.startdate' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.startdate' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // starttime gets three tests: a lower bound under the
                                        // range rule, an upper bound under the data-type rule, and
                                        // an empty test under the valid-values rule. Tracing it: 0
                                        // skips both bounds but is flagged as empty, -1000 is
                                        // below -999, 10000 is above 9999, and 1200 passes all
                                        // three.
                                        case "starttime":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                // The decimal read here is used for the zero test
                                                // and for the message text. The comparison itself is
                                                // done by FieldValueIsLess on the reader column, so
                                                // any value whose decimal reads as 0 skips the bound
                                                // test entirely.
                                                decimal thisTimeReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999;
                                                if (thisTimeReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.starttime' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", thisTimeReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        // The upper bound is gated by RuleIdDataTypeAssertion, not
                                        // by the range rule. With the range rule off and the
                                        // data-type rule on, only values above the maximum are
                                        // reported.
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisTimeReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999;
                                                if (thisTimeReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.starttime' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", thisTimeReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }

                                        // Only starttime, among the fields that have range tests,
                                        // also treats 0 or null as missing. For the other numeric
                                        // fields in this switch, 0 and null are accepted without a
                                        // finding.
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetDecimalSafe(keyValuePair.Key) == 0)
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.starttime' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.starttime' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // duration has bounds but no empty test, so null and 0 are
                                        // never reported here. Tracing it: -100000 is below
                                        // -99999, 1000000 is above 999999, and 90 passes.
                                        case "duration":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisDurationReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -99999;
                                                if (thisDurationReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.duration' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", thisDurationReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisDurationReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 999999;
                                                if (thisDurationReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.duration' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", thisDurationReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // remindmins uses the same bounds as starttime, -999 to
                                        // 9999, but has no empty test. Tracing it: 15 passes, and
                                        // 12000 is reported as above the maximum.
                                        case "remindmins":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisRemindMinsReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999;
                                                if (thisRemindMinsReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.remindmins' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", thisRemindMinsReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisRemindMinsReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999;
                                                if (thisRemindMinsReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.remindmins' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", thisRemindMinsReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // Null or an empty string from GetStringSafe counts as
                                        // empty. A code that is present is looked up against
                                        // dmacttype only by the orphan stage later.
                                        case "activtype":
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetStringSafe(keyValuePair.Key) == "")
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.activtype' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.activtype' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // ownerid uses the same null-or-zero test as activid.
                                        // Deleted rows get a warning and other rows an error.
                                        case "ownerid":
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetDecimalSafe(keyValuePair.Key) == 0)
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.ownerid' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.ownerid' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // Same text test as activtype. Any non-empty priority
                                        // value passes, because no list of codes is checked for
                                        // it.
                                        case "priority":
                                        if (DoCheckRule(RuleIdValidValues))
                                        {
                                            if (dr.IsDBNull(keyValuePair.Key) || dr.GetStringSafe(keyValuePair.Key) == "")
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Field 'dmactiv.priority' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Field 'dmactiv.priority' value is empty but should have a value", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                logAsWarningInsteadOfError = false;
                                            }
                                        }
                                        break;
                                        // activcolor allows -9999999 to 99999999. Tracing it:
                                        // 16777215 passes, and 100000000 is reported as greater
                                        // than the maximum.
                                        case "activcolor":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisActivColorReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -9999999;
                                                if (thisActivColorReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.activcolor' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", thisActivColorReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisActivColorReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 99999999;
                                                if (thisActivColorReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.activcolor' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", thisActivColorReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // frequency runs three tests. Codes other than 1 to 5 are
                                        // warnings, values below 0 are errors, and values above 9
                                        // are errors. Tracing it: 0 gets only the code warning,
                                        // because both bounds skip zero; 7 gets only the code
                                        // warning; 12 gets the warning and the maximum error; null
                                        // gets nothing.
                                        case "frequency":

                                        if (DoCheckRule(RuleIdAllowedValues))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal fieldValueReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                // Any value outside 1 to 5, zero included, gives a
                                                // warning rather than an error. ToKeyDisplayText
                                                // formats the value for the message.
                                                if (fieldValueReal != 1 && fieldValueReal != 2 && fieldValueReal != 3 && fieldValueReal != 4 && fieldValueReal != 5)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Unrecognized code '" + fieldValueReal.ToKeyDisplayText() + "' in field 'dmactiv." + keyValuePair.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisFrequencyReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                // With a minimum of 0, any negative value is also an
                                                // error. For example, -1 gets both the
                                                // unrecognized-code warning and the minimum error.
                                                decimal minimum = 0;
                                                if (thisFrequencyReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.frequency' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", thisFrequencyReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisFrequencyReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9;
                                                if (thisFrequencyReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.frequency' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", thisFrequencyReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // every allows -99 to 999 and has no code list. Tracing
                                        // it: -100 and 1000 are each reported once, and 0 or null
                                        // gives no finding.
                                        case "every":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisEveryReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -99;
                                                if (thisEveryReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.every' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", thisEveryReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisEveryReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 999;
                                                if (thisEveryReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.every' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", thisEveryReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // yearuntil uses the -999 to 9999 bounds, so a four-digit
                                        // year such as 2030 passes and 10000 is reported.
                                        case "yearuntil":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisYearUntilReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999;
                                                if (thisYearUntilReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.yearuntil' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", thisYearUntilReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisYearUntilReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999;
                                                if (thisYearUntilReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.yearuntil' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", thisYearUntilReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // nemailopt accepts codes 1 and 2, followed by the bounds
                                        // 0 to 9. Tracing it: 3 gets only the code warning, 10
                                        // gets the warning and the maximum error, and 0 gets only
                                        // the warning.
                                        case "nemailopt":

                                        if (DoCheckRule(RuleIdAllowedValues))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal fieldValueReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                if (fieldValueReal != 1 && fieldValueReal != 2)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Unrecognized code '" + fieldValueReal.ToKeyDisplayText() + "' in field 'dmactiv." + keyValuePair.Value + "'. Recognized codes are '1, 2'", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisNEmailOptReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = 0;
                                                if (thisNEmailOptReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.nemailopt' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", thisNEmailOptReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisNEmailOptReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9;
                                                if (thisNEmailOptReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.nemailopt' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", thisNEmailOptReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // timetaken uses the same bounds as duration, -99999 to
                                        // 999999. A null or zero value passes.
                                        case "timetaken":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisTimeTakenReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -99999;
                                                if (thisTimeTakenReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.timetaken' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", thisTimeTakenReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisTimeTakenReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 999999;
                                                if (thisTimeTakenReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.timetaken' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", thisTimeTakenReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // cost findings go through LogTableWarning with "expected"
                                        // wording, while most range findings in this switch are
                                        // errors. The bounds use m-suffixed decimals: -9999999999
                                        // to 99999999999.
                                        case "cost":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisCostReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -9999999999m;
                                                if (thisCostReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, string.Format("Field 'dmactiv.cost' value '{0}' is less than the expected minimum value '-9999999999' for this field", thisCostReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisCostReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 99999999999m;
                                                if (thisCostReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, string.Format("Field 'dmactiv.cost' value '{0}' is greater than the expected maximum value '99999999999' for this field", thisCostReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // callstatus accepts codes 1 to 6, followed by the bounds
                                        // 0 to 9. Tracing it: 7 gets only the code warning, -2
                                        // gets the warning and the minimum error, and 4 passes.
                                        case "callstatus":

                                        if (DoCheckRule(RuleIdAllowedValues))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal fieldValueReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                if (fieldValueReal != 1 && fieldValueReal != 2 && fieldValueReal != 3 && fieldValueReal != 4 && fieldValueReal != 5 && fieldValueReal != 6)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, "Unrecognized code '" + fieldValueReal.ToKeyDisplayText() + "' in field 'dmactiv." + keyValuePair.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6'", "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisCallStatusReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = 0;
                                                if (thisCallStatusReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.callstatus' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", thisCallStatusReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisCallStatusReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9;
                                                if (thisCallStatusReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.callstatus' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", thisCallStatusReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // charge is handled exactly like cost: same bounds and
                                        // warnings instead of errors.
                                        case "charge":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisChargeReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -9999999999m;
                                                if (thisChargeReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, string.Format("Field 'dmactiv.charge' value '{0}' is less than the expected minimum value '-9999999999' for this field", thisChargeReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisChargeReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 99999999999m;
                                                if (thisChargeReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, string.Format("Field 'dmactiv.charge' value '{0}' is greater than the expected maximum value '99999999999' for this field", thisChargeReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // stkinqty allows -99999999999 to 999999999999 and reports
                                        // breaches as errors, unlike quantity, which has the same
                                        // bounds but logs warnings.
                                        case "stkinqty":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisStkInQtyReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -99999999999m;
                                                if (thisStkInQtyReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.stkinqty' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", thisStkInQtyReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisStkInQtyReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 999999999999m;
                                                if (thisStkInQtyReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.stkinqty' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", thisStkInQtyReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // Same bounds and severity as stkinqty.
                                        case "stkoutqty":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisStkOutQtyReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -99999999999m;
                                                if (thisStkOutQtyReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.stkoutqty' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", thisStkOutQtyReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisStkOutQtyReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 999999999999m;
                                                if (thisStkOutQtyReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.stkoutqty' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", thisStkOutQtyReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // servperiod uses the same -99 to 999 bounds as every.
                                        // Null and 0 are skipped.
                                        case "servperiod":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisServPeriodReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -99;
                                                if (thisServPeriodReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.servperiod' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", thisServPeriodReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisServPeriodReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 999;
                                                if (thisServPeriodReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.servperiod' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", thisServPeriodReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // quantity has the same bounds as stkinqty but reports
                                        // through LogTableWarning with "expected" wording.
                                        case "quantity":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisQuantityReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -99999999999m;
                                                if (thisQuantityReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, string.Format("Field 'dmactiv.quantity' value '{0}' is less than the expected minimum value '-99999999999' for this field", thisQuantityReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisQuantityReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 999999999999m;
                                                if (thisQuantityReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, string.Format("Field 'dmactiv.quantity' value '{0}' is greater than the expected maximum value '999999999999' for this field", thisQuantityReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // jid allows -999999999 to 9999999999 and reports errors.
                                        // The same bounds are used for issueid, returnid, rid,
                                        // fccharge, unitprice and unitcost.
                                        case "jid":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisJIDReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999999999;
                                                if (thisJIDReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.jid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", thisJIDReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisJIDReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999999999;
                                                if (thisJIDReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.jid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", thisJIDReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // Same bounds and severity as jid.
                                        case "issueid":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisIssueIDReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999999999;
                                                if (thisIssueIDReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.issueid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", thisIssueIDReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisIssueIDReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999999999;
                                                if (thisIssueIDReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.issueid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", thisIssueIDReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // Same bounds and severity as jid.
                                        case "returnid":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisReturnIDReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999999999;
                                                if (thisReturnIDReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.returnid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", thisReturnIDReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisReturnIDReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999999999;
                                                if (thisReturnIDReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.returnid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", thisReturnIDReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // Same bounds and severity as jid.
                                        case "rid":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisRIDReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999999999;
                                                if (thisRIDReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.rid' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", thisRIDReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisRIDReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999999999;
                                                if (thisRIDReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.rid' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", thisRIDReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // fcrate shares cost's bounds and warning severity.
                                        case "fcrate":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisFCRateReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -9999999999m;
                                                if (thisFCRateReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, string.Format("Field 'dmactiv.fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", thisFCRateReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisFCRateReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 99999999999m;
                                                if (thisFCRateReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("dmactiv", dr, string.Format("Field 'dmactiv.fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", thisFCRateReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // fcdec allows 0 to 9. Tracing it: 2 passes, 12 is an
                                        // error, and -1 is an error.
                                        case "fcdec":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisFCDecReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = 0;
                                                if (thisFCDecReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", thisFCDecReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisFCDecReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9;
                                                if (thisFCDecReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", thisFCDecReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // fccharge uses jid's bounds with errors, unlike charge,
                                        // which gives warnings.
                                        case "fccharge":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisFCChargeReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999999999;
                                                if (thisFCChargeReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.fccharge' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", thisFCChargeReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisFCChargeReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999999999;
                                                if (thisFCChargeReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.fccharge' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", thisFCChargeReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // unitprice uses jid's bounds and severity, and only the
                                        // local variable name differs from the other cases.
                                        case "unitprice":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisSellingPriceReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999999999;
                                                if (thisSellingPriceReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.unitprice' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", thisSellingPriceReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisSellingPriceReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999999999;
                                                if (thisSellingPriceReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.unitprice' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", thisSellingPriceReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                        // unitcost has the same bounds and severity as unitprice.
                                        case "unitcost":

                                        if (DoCheckRule(RuleIdRangeMinMaxAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisCostPriceReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal minimum = -999999999;
                                                if (thisCostPriceReal != 0 && dr.FieldValueIsLess(keyValuePair.Key, minimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.unitcost' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", thisCostPriceReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                    
                                        if (DoCheckRule(RuleIdDataTypeAssertion))
                                        {
                                            if (!dr.IsDBNull(keyValuePair.Key))
                                            {
                                                decimal thisCostPriceReal = dr.GetDecimalSafe(keyValuePair.Key);
                                                decimal maximum = 9999999999;
                                                if (thisCostPriceReal != 0 && dr.FieldValueIsGreater(keyValuePair.Key, maximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, string.Format("Field 'dmactiv.unitcost' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", thisCostPriceReal), "activid", "Activity ID", logAsWarningInsteadOfError);
                                                    logAsWarningInsteadOfError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // Closes the scan reader after the loop, whether it ended at the last row
                        // or on a cancel, before the duplicate stage opens its own readers.
                        dr.Close();
                        dr = null;
                    }
                    // Logged even when the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,Summary,Invalid values");
                }

                // The duplicate stage's timing key is opened and closed whenever this rule is on,
                // even if a cancel stops both queries from running.
                if (DoCheckRule(RuleIdDuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("activid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY with HAVING count(*) > 1 returns one row per repeated activid,
                        // not one row per record. For example, three records sharing activid 42
                        // give a single finding.
                        OleDbDataReader dr = Database.GetDataReader("SELECT activid, count(*) FROM dmactiv GROUP BY activid HAVING count(*) > 1", "dmactiv", "");
                        if (dr != null)
                        {
                            int rowsProcessed = 0;

                            // The loop does not test for cancellation. Once the query has
                            // returned, every duplicate group it found is reported.
                            while (dr.Read())
                            {
                                // The last argument is true for the first group and again each
                                // time the counter wraps back to zero. Tracing it: groups 1,
                                // 100001 and 200001 are passed true, and all others false.
                                HealthCheckerFeedback.LogTableError("dmactiv", dr, "Duplicate values '" + dr.GetExpression("activid") + "' found in 'activid'. This should be unique.", "activid", "Activity ID", rowsProcessed == 0);
                                if (++rowsProcessed == 100000) rowsProcessed = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }
                    // Duplicate ids are not checked in a pre-migration check, which matches the
                    // zero-id test in the scan. These findings are keyed by id instead of activid.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Same grouping as the activid query: one finding per repeated id value. A
                        // null id, if grouped, is reported like any other value.
                        OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM dmactiv GROUP BY id HAVING count(*) > 1", "dmactiv", "");
                        if (dr != null)
                        {
                            int rowsProcessed = 0;

                            while (dr.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmactiv", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowsProcessed == 0);
                                if (++rowsProcessed == 100000) rowsProcessed = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,Summary,Duplicates");
                }

                // Three independent child-to-parent checks follow. Each needs the child column in
                // dmactiv and the key column in the parent table. Each has its own timing key and
                // cancel test, so a cancel skips the remaining checks but not the one already
                // running.
                if (DoCheckRule(RuleIdOrphanCheck))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("activtype"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,dmacttype,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Reads the parent's field list. If it has no code column, the query is
                        // skipped, but the timing key for this check is still closed.
                        string[] thisParentTableFields = Database.GetAllFieldNames("dmacttype", "dmactiv");
                        if (thisParentTableFields.Contains("code"))
                        {
                            // The LEFT OUTER JOIN keeps child rows with no matching parent, and
                            // IsNull(parent.code) keeps only those rows. The != "" filter leaves
                            // out blank codes, which the scan's empty test deals with instead. For
                            // example, activtype "XYZ" missing from dmacttype yields one row.
                            OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmactiv child LEFT OUTER JOIN dmacttype parent on child.activtype == parent.code where IsNull(parent.code) and (child.activtype != \"\") ", "dmactiv", "");

                            if (dr != null)
                            {
                                int rowsProcessed = 0;

                                while (dr.Read())
                                {
                                    // One error is logged per orphaned record, not per distinct
                                    // code. Ten records sharing a missing code give ten findings.
                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Referential integrity issue. No matching record can be found in 'dmacttype' for foreign key '" + dr["activtype"].ToKeyDisplayText() + "'", "activid", "Activity ID", rowsProcessed == 0);
                                    if (++rowsProcessed == 100000) rowsProcessed = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,dmacttype,Orphans");
                    }

                    // result appears in none of the scan lists, so this orphan check is the only
                    // test this method applies to it.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("result"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,dmactres,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] thisParentTableFields = Database.GetAllFieldNames("dmactres", "dmactiv");
                        if (thisParentTableFields.Contains("code"))
                        {
                            // Same join pattern as the activtype check, with blank result values
                            // left out.
                            OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmactiv child LEFT OUTER JOIN dmactres parent on child.result == parent.code where IsNull(parent.code) and (child.result != \"\") ", "dmactiv", "");

                            if (dr != null)
                            {
                                int rowsProcessed = 0;

                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Referential integrity issue. No matching record can be found in 'dmactres' for foreign key '" + dr["result"].ToKeyDisplayText() + "'", "activid", "Activity ID", rowsProcessed == 0);
                                    if (++rowsProcessed == 100000) rowsProcessed = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,dmactres,Orphans");
                    }

                    // sprojid is a numeric key, so the filter leaves out zero rather than an empty
                    // string. Zero means no linked record and is not treated as an orphan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sprojid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmactiv,dmsproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] thisParentTableFields = Database.GetAllFieldNames("dmsproj", "dmactiv");
                        if (thisParentTableFields.Contains("sprojid"))
                        {
                            // Child rows with a non-zero sprojid that has no match in dmsproj are
                            // returned, one row per child record.
                            OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmactiv child LEFT OUTER JOIN dmsproj parent on child.sprojid == parent.sprojid where IsNull(parent.sprojid) and (child.sprojid != 0) ", "dmactiv", "");

                            if (dr != null)
                            {
                                int rowsProcessed = 0;

                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmactiv", dr, "Referential integrity issue. No matching record can be found in 'dmsproj' for foreign key '" + dr["sprojid"].ToKeyDisplayText() + "'", "activid", "Activity ID", rowsProcessed == 0);
                                    if (++rowsProcessed == 100000) rowsProcessed = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,dmsproj,Orphans");
                    }

                    // Logged once after the three orphan checks, whether or not any of them ran or
                    // a cancel stopped them.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmactiv,Orphans");
                }
            }
            // Closes the phase opened at the start of the method. It runs both when the table was
            // checked and when it was missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }}}

#pragma warning restore 1591
