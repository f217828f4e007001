/*
 * Checks the weiarc table for values that cannot be read, dates before 1899, empty key fields,
 * amounts and periods outside set bounds, repeated id values, and rows with no matching wenarc
 * parent. Every finding goes to HealthCheckerFeedback as a table error or warning. Field names are
 * fetched once and turned into three work lists, each keeping only fields that exist and, for two
 * of them, whose rule is switched on. One reader pass then applies every per-row check using those
 * lists, and two separate queries follow for duplicates and orphans. A single
 * firstErrorEncountered flag is shared by most of the logging calls in the row scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every weiarc check in a fixed order: the per-row scan, then duplicates, then
        /// orphans. It returns nothing; all results go through HealthCheckerFeedback. It relies on
        /// inherited members (Database, DoCheckRule, IsPreMigrationHealthCheck, VariantBlankDate)
        /// for data access, rule switches and the blank-date value.
        /// </summary>
        private void ValidateTable_weiarc()
        {
            // The phase is opened before the existence test so that the LogPhaseEnd at the bottom
            // always has a matching start, even when the table is missing and no check runs.
            HealthCheckerFeedback.LogPhaseStart("Table weiarc", "weiarc", "EE NI Archive");
            // When the table does not exist, the method logs only the phase start and end and
            // reports nothing about weiarc.
            if (Database.DoesTableExist("weiarc"))
            {
                // weiarc - EE NI Archive

                string[] fieldArray = Database.GetAllFieldNames("weiarc", "");

                // Each entry is the field name when the IsInvalid rule is on and the field exists,
                // or null otherwise. The Where drops the nulls. For example, with the rule off
                // every entry is null and the list is empty; with the rule on and only
                // wia_pperiod_rev missing, 14 names remain. In the row scan each listed field is
                // read as text so that values the provider cannot convert are caught and logged.
                List<string> invalidValueCheckerFieldArray = new List<string>
                {
                    //id
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("id") ? "id" : null,
                    //wia_cnier
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_cnier") ? "wia_cnier" : null,
                    //wia_cnier_rev
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_cnier_rev") ? "wia_cnier_rev" : null,
                    //wia_cniee
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_cniee") ? "wia_cniee" : null,
                    //wia_cniee_rev
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_cniee_rev") ? "wia_cniee_rev" : null,
                    //wia_cniern
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_cniern") ? "wia_cniern" : null,
                    //wia_cniern_rev
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_cniern_rev") ? "wia_cniern_rev" : null,
                    //wia_clee
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_clee") ? "wia_clee" : null,
                    //wia_clee_rev
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_clee_rev") ? "wia_clee_rev" : null,
                    //wia_ceee
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_ceee") ? "wia_ceee" : null,
                    //wia_ceee_rev
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_ceee_rev") ? "wia_ceee_rev" : null,
                    //wia_cuee
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_cuee") ? "wia_cuee" : null,
                    //wia_cuee_rev
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_cuee_rev") ? "wia_cuee_rev" : null,
                    //wia_pperiod
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_pperiod") ? "wia_pperiod" : null,
                    //wia_pperiod_rev
                    DoCheckRule(HealthCheckerRuleTypes.IsInvalid) && fieldArray.Contains("wia_pperiod_rev") ? "wia_pperiod_rev" : null,

                }.Where(x => x != null).ToList();

                // Each pair holds a reader ordinal and a field name. The ordinal is the field's
                // position from GetArrayIndex plus one, because the scan query puts the recno
                // column first. So if datecreated sits at position 3 in fieldArray, it is read at
                // ordinal 4. A missing field or a switched-off rule yields a default pair (Key 0,
                // Value null), which the Where removes.
                List<KeyValuePair<int, string>> dateFieldsArray = new List<KeyValuePair<int, string>>
                {
                    //datecreated
                    DoCheckRule(HealthCheckerRuleTypes.IsValidRecentDate) && fieldArray.Contains("datecreated")
                        ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datecreated") + 1, "datecreated")
                        : new KeyValuePair<int, string>(),
                    //datemodified
                    DoCheckRule(HealthCheckerRuleTypes.IsValidRecentDate) && fieldArray.Contains("datemodified")
                        ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datemodified") + 1, "datemodified")
                        : new KeyValuePair<int, string>(),
                    //sq_crdate
                    DoCheckRule(HealthCheckerRuleTypes.IsValidRecentDate) && fieldArray.Contains("sq_crdate")
                        ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("sq_crdate") + 1, "sq_crdate")
                        : new KeyValuePair<int, string>(),
                    //sq_amdate
                    DoCheckRule(HealthCheckerRuleTypes.IsValidRecentDate) && fieldArray.Contains("sq_amdate")
                        ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("sq_amdate") + 1, "sq_amdate")
                        : new KeyValuePair<int, string>(),

                }.Where(x => x.Key != 0 && !string.IsNullOrEmpty(x.Value)).ToList();

                // This list is built without any rule test; each case in the switch below checks
                // its own rule. It uses the same plus-one ordinal as the date list. Default pairs
                // for absent fields are filtered out the same way, so only existing fields reach
                // the switch.
                List<KeyValuePair<int, string>> preMigrationValidCheckArray = new List<KeyValuePair<int, string>>
                {
                    //id
                    fieldArray.Contains("id") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("id") + 1, "id") : new KeyValuePair<int, string>(),
                    //datecreated
                    fieldArray.Contains("datecreated") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datecreated") + 1, "datecreated") : new KeyValuePair<int, string>(),
                    //datemodified
                    fieldArray.Contains("datemodified") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datemodified") + 1, "datemodified") : new KeyValuePair<int, string>(),
                    //state
                    fieldArray.Contains("state") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("state") + 1, "state") : new KeyValuePair<int, string>(),
                    //wia_cnier
                    fieldArray.Contains("wia_cnier") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_cnier") + 1, "wia_cnier") : new KeyValuePair<int, string>(),
                    //wia_cnier_rev
                    fieldArray.Contains("wia_cnier_rev") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_cnier_rev") + 1, "wia_cnier_rev") : new KeyValuePair<int, string>(),
                    //wia_cniee
                    fieldArray.Contains("wia_cniee") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_cniee") + 1, "wia_cniee") : new KeyValuePair<int, string>(),
                    //wia_cniee_rev
                    fieldArray.Contains("wia_cniee_rev") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_cniee_rev") + 1, "wia_cniee_rev") : new KeyValuePair<int, string>(),
                    //wia_cniern
                    fieldArray.Contains("wia_cniern") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_cniern") + 1, "wia_cniern") : new KeyValuePair<int, string>(),
                    //wia_cniern_rev
                    fieldArray.Contains("wia_cniern_rev") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_cniern_rev") + 1, "wia_cniern_rev") : new KeyValuePair<int, string>(),
                    //wia_clee
                    fieldArray.Contains("wia_clee") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_clee") + 1, "wia_clee") : new KeyValuePair<int, string>(),
                    //wia_clee_rev
                    fieldArray.Contains("wia_clee_rev") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_clee_rev") + 1, "wia_clee_rev") : new KeyValuePair<int, string>(),
                    //wia_ceee
                    fieldArray.Contains("wia_ceee") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_ceee") + 1, "wia_ceee") : new KeyValuePair<int, string>(),
                    //wia_ceee_rev
                    fieldArray.Contains("wia_ceee_rev") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_ceee_rev") + 1, "wia_ceee_rev") : new KeyValuePair<int, string>(),
                    //wia_cuee
                    fieldArray.Contains("wia_cuee") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_cuee") + 1, "wia_cuee") : new KeyValuePair<int, string>(),
                    //wia_cuee_rev
                    fieldArray.Contains("wia_cuee_rev") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_cuee_rev") + 1, "wia_cuee_rev") : new KeyValuePair<int, string>(),
                    //wia_pperiod
                    fieldArray.Contains("wia_pperiod") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_pperiod") + 1, "wia_pperiod") : new KeyValuePair<int, string>(),
                    //wia_pperiod_rev
                    fieldArray.Contains("wia_pperiod_rev") ? new KeyValuePair<int, string>(fieldArray.GetArrayIndex("wia_pperiod_rev") + 1, "wia_pperiod_rev") : new KeyValuePair<int, string>(),
                }.Where(x => x.Key != 0 && !string.IsNullOrEmpty(x.Value)).ToList();

                // The reader is opened only when at least one list has work. Because the
                // pre-migration list ignores rule switches, any weiarc table holding one of its
                // fields passes this test.
                if (invalidValueCheckerFieldArray.Count > 0 || dateFieldsArray.Count > 0 || preMigrationValidCheckArray.Count > 0)
                {
                    // Shown before the reader opens, so progress text appears even if the query
                    // then returns no reader.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string must match the LogEndTime call after the scan so that the two
                    // calls are paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.weiarc,Summary,Invalid values");
                    // RecNo() adds each row's record number as the first column, which is the
                    // offset the plus-one ordinals in the date and pre-migration lists account
                    // for. The remaining columns follow through the star.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM weiarc", "weiarc");
                    // If no reader comes back, the scan is skipped but the end time below is still
                    // logged, keeping the timing pair balanced.
                    if (dataReader != null)
                    {
                        // A counter used only to space out batch progress messages.
                        int rowCount = 0;
                        // Starts true and is set false after the first logged finding in the scan.
                        // The same flag is then passed to later logging calls across all rows;
                        // what the logger does with it is decided inside LogTableError and
                        // LogTableWarning.
                        bool firstErrorEncountered = true;
                        // Numbers the progress messages: 1 for the first, 2 for the second, and so
                        // on.
                        int batchCount = 0;
                        // Holds the text read from each checked field. The read is the test
                        // itself; the text is not used afterwards.
                        string strTemp = string.Empty;

                        // Cancellation is checked before each Read, so a cancel takes effect after
                        // the current row finishes. The reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Reset for every row. It collects the fields whose value failed to
                            // convert in this row, so the switch below can skip them for the same
                            // row only.
                            List<string> fieldsWithErrors = new List<string>();
                            // Reads the listed fields by name, not by ordinal, so these reads do
                            // not depend on the recno offset.
                            foreach (string fieldItem in invalidValueCheckerFieldArray)
                            {
                                // Reading the value as text forces the provider to convert it. A
                                // value that cannot be converted throws here instead of later in
                                // the typed checks.
                                try
                                {
                                    // Only a successful read is needed; the stored text is not
                                    // examined.
                                    strTemp = dataReader[fieldItem].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix picks the "too large for the field"
                                    // wording for a decimal the provider cannot represent. Any
                                    // other InvalidOperationException gets its own message
                                    // repeated in the log.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // The id column and the "Unique ID" label are passed so
                                        // the logged row can be identified by the logger.
                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Cannot read value from 'weiarc." + fieldItem + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstErrorEncountered);
                                    }
                                    else
                                    {
                                        // The provider's own message is appended, with a closing
                                        // full stop added, so the log shows the exact cause.
                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Cannot read value from 'weiarc." + fieldItem + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstErrorEncountered);
                                    }
                                    // Recording the field here makes the switch below skip it for
                                    // this row, so one unreadable value is not read again and
                                    // reported a second time.
                                    fieldsWithErrors.Add(fieldItem);
                                    // Cleared after a finding is logged, following the same
                                    // pattern used by every logging call in the switch below.
                                    firstErrorEncountered = false;
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions other than InvalidOperationException are logged
                                    // with their message, but the field is not added to
                                    // fieldsWithErrors. The checks in the switch still run for it
                                    // on this row.
                                    HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Cannot read value from 'weiarc." + fieldItem + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstErrorEncountered);
                                    // Cleared here as in the InvalidOperationException branch.
                                    firstErrorEncountered = false;
                                }

                                rowCount++;
                                // When the counter reaches 100000 a numbered progress message is
                                // logged and the counter restarts at zero, so messages read batch
                                // 1, batch 2 and so on while the counter stays bounded.
                                if (rowCount == 100000)
                                {
                                    // Incremented before the message is built, so the first
                                    // message says batch 1.
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    rowCount = 0;
                                }
                            }

                            // Uses the ordinals stored in the date list, so each date read already
                            // includes the plus-one recno offset.
                            foreach (KeyValuePair<int, string> dateFieldItem in dateFieldsArray)
                            {
                                // Null dates are not checked here. Empty date rules are applied
                                // separately in the switch for datecreated and datemodified.
                                if (!dataReader.IsDBNull(dateFieldItem.Key))
                                {
                                    // Only dates with a year before 1899 are looked at; anything
                                    // from 1899 onward passes silently. For example, 1898
                                    // continues to the next test, while 1899 and 1950 log nothing.
                                    if (dataReader.GetDateTime(dateFieldItem.Key).Year < 1899)
                                    {
                                        // Read again into a local so the year test and the message
                                        // both use the same value.
                                        System.DateTime recordDate = dataReader.GetDateTime(dateFieldItem.Key);
                                        // Years below 1753 are errors, and 1753 to 1898 are
                                        // warnings. For example, 1700 logs an error with the
                                        // message text's 1753 floor, and 1850 logs a "very old
                                        // date" warning.
                                        if (recordDate.Year < 1753)
                                        {
                                            // Passes true as the last argument instead of the
                                            // shared flag and leaves the flag unchanged, so date
                                            // findings do not affect later calls in the row.
                                            HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Invalid date '" + recordDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldItem.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            // Like the error branch, it passes true and does not
                                            // touch the shared flag.
                                            HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, "Suspect date '" + recordDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldItem.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // As we are dealing with an 'Archived' ledger the user should already know if any values per table are incorrect,
                            // warnings are more of an FYI rather than an indication that they need to fix errors/warnings - 10/12/2020
                            bool logArchiveWarningsAndNotErrors = fieldArray.Contains("state") && dataReader["state"].ToString() == "2";
                            // Check if any field values are incorrect and act accordingly
                            foreach (KeyValuePair<int, string> fieldItem in preMigrationValidCheckArray)
                            {
                                // Skips fields whose value already failed to convert in this row.
                                if (!fieldsWithErrors.Contains(fieldItem.Value))
                                {
                                    // Dispatches on the field name. Each case reads the column
                                    // through the stored ordinal in fieldItem.Key. Every name the
                                    // list can hold has its own case.
                                    switch (fieldItem.Value)
                                    {
                                        // The id case is gated by the IsPreMigrationValid rule
                                        // like the other empty-value cases.
                                        case "id":
                                            // With the rule off, nothing is checked for id on any
                                            // row.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsPreMigrationValid))
                                            {
                                                // Null is always reported. Zero is reported only
                                                // outside a pre-migration check. For example, id 0
                                                // is flagged in a normal run but accepted in a
                                                // pre-migration run; a null id is flagged in both.
                                                if (dataReader.IsDBNull(fieldItem.Key) ||
                                                    (dataReader.GetDecimalSafe(fieldItem.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Rows whose state reads "2" get a warning; all
                                                    // other rows get an error for the same message.
                                                    if (logArchiveWarningsAndNotErrors)
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, "Field 'weiarc.id' value is empty but should have a value", "id", "Unique ID", firstErrorEncountered);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Field 'weiarc.id' value is empty but should have a value", "id", "Unique ID", firstErrorEncountered);

                                                    // Cleared after either the warning or the error is
                                                    // logged.
                                                    firstErrorEncountered = false;
                                                }
                                            };
                                            break;
                                        // Same pattern as id, but the empty test compares the date
                                        // with VariantBlankDate instead of zero, and applies in
                                        // pre-migration runs too.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsPreMigrationValid))
                                            {
                                                // The IsDBNull test comes first, so GetDateTime is
                                                // only called on a non-null value.
                                                if (dataReader.IsDBNull(fieldItem.Key) ||
                                                    dataReader.GetDateTime(fieldItem.Key) == VariantBlankDate)
                                                {

                                                    // The archive flag picks between warning and error
                                                    // as for id.
                                                    if (logArchiveWarningsAndNotErrors)
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, "Field 'weiarc.datecreated' value is empty but should have a value", "id", "Unique ID", firstErrorEncountered);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Field 'weiarc.datecreated' value is empty but should have a value", "id", "Unique ID", firstErrorEncountered);

                                                    // Cleared after either log call.
                                                    firstErrorEncountered = false;
                                                }
                                            };
                                            break;
                                        // Identical rule and handling to datecreated, applied to
                                        // datemodified.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsPreMigrationValid))
                                            {
                                                // A null or blank-date datemodified is reported,
                                                // with the null test first so GetDateTime never sees
                                                // a null.
                                                if (dataReader.IsDBNull(fieldItem.Key) ||
                                                    dataReader.GetDateTime(fieldItem.Key) == VariantBlankDate)
                                                {
                                                    // As for the other empty checks, a row whose state
                                                    // reads "2" gets a warning instead of an error.
                                                    if (logArchiveWarningsAndNotErrors)
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, "Field 'weiarc.datemodified' value is empty but should have a value", "id", "Unique ID", firstErrorEncountered);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Field 'weiarc.datemodified' value is empty but should have a value", "id", "Unique ID", firstErrorEncountered);

                                                    firstErrorEncountered = false;
                                                }
                                            };
                                            break;
                                        // State is checked with GetInt16Safe; null or zero is
                                        // reported.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsPreMigrationValid))
                                            {
                                                // The null test short-circuits, so GetInt16Safe is
                                                // only called on a non-null value.
                                                if (dataReader.IsDBNull(fieldItem.Key) || dataReader.GetInt16Safe(fieldItem.Key) == 0)
                                                {
                                                    // The warning/error choice reads the same state
                                                    // column that this case is testing.
                                                    if (logArchiveWarningsAndNotErrors)
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, "Field 'weiarc.state' value is empty but should have a value", "id", "Unique ID", firstErrorEncountered);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Field 'weiarc.state' value is empty but should have a value", "id", "Unique ID", firstErrorEncountered);

                                                    // Cleared after the log call, as in the other cases.
                                                    firstErrorEncountered = false;
                                                }
                                            };
                                            break;
                                        // The amount fields all share two independent checks: a
                                        // minimum under FinancialValueCheckMinimum and a maximum
                                        // under FinancialValueCheckMaximum. Either one can run
                                        // alone depending on which rule is on.
                                        case "wia_cnier":
                                            // With the minimum rule off, values below the floor
                                            // pass unreported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    // The value is read here for the zero test and the
                                                    // message text; the bound comparison itself is made
                                                    // by FieldValueIsLess on the column.
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    // The floor is -999999999. For example, -1000000000
                                                    // is below it and is reported, while -999999999
                                                    // itself passes because only values strictly less
                                                    // are caught.
                                                    decimal minimumValue = -999999999;
                                                    // Zero values skip the comparison call. Zero lies
                                                    // inside both bounds in any case.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        // Amount bound findings are always warnings,
                                                        // whatever the row's state.
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cnier' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            // The maximum check is separate from the minimum, so
                                            // one value can produce at most one of the two
                                            // warnings, since it cannot be both below the floor
                                            // and above the ceiling.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    // Read again for the zero test and the message,
                                                    // independent of the minimum block.
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    // The ceiling is 9999999999, which has one more
                                                    // digit than the floor's magnitude. For example,
                                                    // 10000000000 is reported and 9999999999 passes.
                                                    decimal maximumValue = 9999999999;
                                                    // The comparison is delegated to FieldValueIsGreater
                                                    // on the column; the local value only decides
                                                    // whether to skip zero.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        // The message prints the read value and the fixed
                                                        // ceiling text.
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cnier' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_cnier_rev uses the same -999999999 and 9999999999
                                        // bounds, the same zero skip and warning-only logging as
                                        // wia_cnier.
                                        case "wia_cnier_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // For example, a stored -5000000000 is below the
                                                    // floor and gives a minimum warning for
                                                    // wia_cnier_rev.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cnier_rev' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // For example, a stored 12345678901 is above
                                                    // 9999999999 and gives a maximum warning.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cnier_rev' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_cniee is checked against the same pair of bounds;
                                        // nulls are skipped before either comparison.
                                        case "wia_cniee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // A null wia_cniee never reaches this line, because
                                                    // the IsDBNull test above guards the read.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cniee' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // A value of exactly 9999999999 is not reported
                                                    // here; only values greater than it are.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cniee' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_cniee_rev follows the same bounds and warning
                                        // handling.
                                        case "wia_cniee_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // For example, -999999998 is above the floor, so no
                                                    // warning.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cniee_rev' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // The zero skip means an empty amount never produces
                                                    // a range message.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cniee_rev' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_cniern uses the same floor and ceiling as the other
                                        // amount fields.
                                        case "wia_cniern":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // The minimum test runs only when
                                                    // FinancialValueCheckMinimum is on, independent of
                                                    // the maximum rule.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cniern' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // The maximum test runs only when
                                                    // FinancialValueCheckMaximum is on.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cniern' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_cniern_rev: same bounds, same warning-only outcome
                                        // regardless of the row's state.
                                        case "wia_cniern_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // For example, -2000000000 is reported with the
                                                    // minimum message.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cniern_rev' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // For example, 50000000000 is reported with the
                                                    // maximum message.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cniern_rev' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_clee is checked against the shared amount bounds.
                                        case "wia_clee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // Values from -999999999 upward pass this test.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_clee' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // Values up to and including 9999999999 pass this
                                                    // test.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_clee' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_clee_rev repeats the wia_clee checks on its own
                                        // column.
                                        case "wia_clee_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // The ordinal in fieldItem.Key points at
                                                    // wia_clee_rev, so this comparison reads that
                                                    // column, not wia_clee.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_clee_rev' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // The message names wia_clee_rev so findings for the
                                                    // two columns can be told apart.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_clee_rev' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_ceee uses the same bounds and handling as the other
                                        // amount fields.
                                        case "wia_ceee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // For example, -999999999.5 is below the floor and
                                                    // is reported.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_ceee' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // For example, 9999999999.5 is above the ceiling and
                                                    // is reported.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_ceee' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_ceee_rev follows the same checks as wia_ceee.
                                        case "wia_ceee_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // Only non-zero, non-null values reach the
                                                    // comparison.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_ceee_rev' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // A finding here also clears the shared flag for the
                                                    // rest of the scan.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_ceee_rev' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_cuee is checked against the shared amount bounds.
                                        case "wia_cuee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // The floor test is strict: equal to -999999999
                                                    // passes.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cuee' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // The ceiling test is strict: equal to 9999999999
                                                    // passes.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cuee' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_cuee_rev repeats the wia_cuee checks on its own
                                        // column.
                                        case "wia_cuee_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -999999999;
                                                    // For example, -3000000000 gives a minimum warning
                                                    // for wia_cuee_rev.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cuee_rev' value '{value}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 9999999999
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 9999999999;
                                                    // For example, 20000000000 gives a maximum warning
                                                    // for wia_cuee_rev.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("weiarc", dataReader, $"Field 'weiarc.wia_cuee_rev' value '{value}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // The period fields use much tighter bounds, -9 to 99, and
                                        // out-of-range values are logged as errors instead of
                                        // warnings.
                                        case "wia_pperiod":
                                            // Gated by the same minimum rule as the amount fields,
                                            // so turning that rule off disables the period floor
                                            // too.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -9
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    // For example, -10 is below -9 and is reported,
                                                    // while -9 passes.
                                                    decimal minimumValue = -9;
                                                    // As with the amounts, a zero period skips the
                                                    // comparison.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        // Always an error, whatever the row's state.
                                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, $"Field 'weiarc.wia_pperiod' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            // The period ceiling is gated by the same maximum rule
                                            // as the amount ceilings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 99
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    // For example, 100 is above 99 and is reported,
                                                    // while 99 passes.
                                                    decimal maximumValue = 99;
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        // The message states the fixed ceiling 99 alongside
                                                        // the stored value.
                                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, $"Field 'weiarc.wia_pperiod' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;
                                        // wia_pperiod_rev is checked against the same -9 and 99
                                        // bounds, also as errors.
                                        case "wia_pperiod_rev":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMinimum))
                                            {
                                                // check field is not less than -9
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal minimumValue = -9;
                                                    // For example, a stored -12 is reported as below the
                                                    // allowed minimum.
                                                    if (value != 0 && dataReader.FieldValueIsLess(fieldItem.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, $"Field 'weiarc.wia_pperiod_rev' value '{value}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            if (DoCheckRule(HealthCheckerRuleTypes.FinancialValueCheckMaximum))
                                            {
                                                // check field is not greater than 99
                                                if (!dataReader.IsDBNull(fieldItem.Key))
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(fieldItem.Key);
                                                    decimal maximumValue = 99;
                                                    // For example, a stored 120 is reported as above the
                                                    // allowed maximum.
                                                    if (value != 0 && dataReader.FieldValueIsGreater(fieldItem.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("weiarc", dataReader, $"Field 'weiarc.wia_pperiod_rev' value '{value}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstErrorEncountered);
                                                        firstErrorEncountered = false;
                                                    }
                                                }
                                            };
                                            break;

                                        // Reached only if a name in the list has no case of its
                                        // own; such a field is then read but not checked.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // Closed once the loop ends, whether it finished or was cancelled. This
                        // releases the reader before the duplicate and orphan queries open their
                        // own.
                        dataReader.Close();
                        dataReader = null;
                    }
                    // Pairs with the LogStartTime above using the same key. It runs even when no
                    // reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.weiarc,Summary,Invalid values");
                }


                // The duplicate check runs only with the CheckDuplicates rule on, independent of
                // the invalid-value scan.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // The start time is logged before the cancel test, so a cancelled run still
                    // records a matching start and end.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.weiarc,Summary,Duplicates");
                    // Skipped when cancelled, in a pre-migration run, or when the table has no id
                    // field.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldArray.Contains("id"))
                    {
                        // Checking for duplicates by Unique ID
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per repeated id value together with its count. For
                        // example, ids 5, 5, 7, 7, 7 and 9 give two rows, for 5 and 7.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM weiarc GROUP BY id HAVING count(*) > 1", "weiarc");
                        if (dataReader != null)
                        {
                            // Used only to decide the last logging argument.
                            int count = 0;
                            while (dataReader.Read())
                            {
                                // Each repeated id value is logged once, not once per copy. count
                                // == 0 is true for the first row and for each row right after a
                                // reset.
                                HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);
                                count++;
                                // Resets at 100000, so rows 1, 100001, 200001 and so on are logged
                                // with true as the last argument.
                                if (count == 100000) count = 0;
                            }

                            // Closed before the orphan query opens its reader.
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    // Pairs with the start time above, whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.weiarc,Summary,Duplicates");
                }

                // The orphan check runs only with the CheckForOrphanedRecords rule on.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedRecords))
                {
                    // It needs both child key fields, wia_ref and wia_year. If either is missing,
                    // nothing is queried and no timing for it is logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldArray.Contains("wia_ref") && fieldArray.Contains("wia_year"))
                    {
                        // Checking for orphaned records
                        HealthCheckerFeedback.LogStartTime("DHC.Table.weiarc,wenarc,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Reads the parent table's field names so the join is only attempted when
                        // the parent has the matching key columns.
                        string[] parentTableFieldArray = Database.GetAllFieldNames("wenarc", "weiarc");
                        // If wenarc lacks either wna_ref or wna_year, no orphans are reported, but
                        // the timing pair started above is still closed below.
                        if (parentTableFieldArray.Contains("wna_ref") && parentTableFieldArray.Contains("wna_year"))
                        {
                            // The left join matches on the child's ref and year joined into one
                            // string against the parent's. A null parent wna_ref then marks a
                            // child with no parent. Rows where both child key parts equal the
                            // empty string are left out. For example, a child with ref A1 and year
                            // 21 is returned when no parent has the same joined key.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM weiarc child LEFT OUTER JOIN wenarc parent on child.wia_ref+child.wia_year == parent.wna_ref+parent.wna_year where IsNull(parent.wna_ref) and (child.wia_ref != \"\" or child.wia_year != \"\") ", "weiarc");
                            // Checking for orphaned records
                            if (dataReader != null)
                            {
                                // Used only to decide the last logging argument, as in the
                                // duplicate check.
                                int count = 0;
                                while (dataReader.Read())
                                {
                                    // The missing key is shown as the ref and year text separated
                                    // by a vertical bar, so both parts of the composite key are
                                    // visible.
                                    HealthCheckerFeedback.LogTableError("weiarc", dataReader, "Referential integrity issue. No matching record can be found in 'wenarc' for foreign key '" + dataReader["wia_ref"].ToKeyDisplayText() + "|" + dataReader["wia_year"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
                                    count++;
                                    // Same 100000 reset as the duplicate loop, so rows 1, 100001
                                    // and so on get true.
                                    if (count == 100000) count = 0;
                                }
                                // Closed after all orphan rows are logged.
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        // Closes the orphan timing opened above, even when the parent lacked key
                        // fields and no query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.weiarc,wenarc,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.weiarc,Orphans");
                }
            }
            // Matches the LogPhaseStart at the top and runs whether or not weiarc exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
