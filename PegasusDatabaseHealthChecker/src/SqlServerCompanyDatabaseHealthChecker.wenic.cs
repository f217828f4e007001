/*
 * Scans the wenic table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback inside one logged phase. ValidateTable_wenic first reads the table's field
 * names. From them it builds a list of fields to read as text, a list of date fields and a list of
 * fields with value rules, each holding only fields that exist. One forward pass of a data reader
 * over all rows applies read, date, empty-value and numeric-range checks. Separate queries then
 * look for repeated id values and for wc_ref values with no wname match. The addRecordReference
 * flag and the per-row isComplete test decide how each value-scan finding is logged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Runs the checks for wenic in a fixed order: the value scan, then duplicates, then
        /// orphans. The value scan tests HealthCheckerFeedback.Result.ProcessCancelled before each
        /// row, and the later stages test it once before they start. The method returns nothing,
        /// and all results go to HealthCheckerFeedback. Rule switches come from DoCheckRule and the
        /// pre-migration mode from IsPreMigrationHealthCheck, both read on the class this part
        /// belongs to.
        /// </summary>
        private void ValidateTable_wenic()
        {
            // Opens the phase with the table name, its key and its display text. LogPhaseEnd at
            // the bottom closes it on both the found and the missing-table paths, so an early
            // return added anywhere in between would leave the phase open.
            HealthCheckerFeedback.LogPhaseStart("Table wenic", "wenic", "Payroll NICs");
            
            // A missing table is not reported as a finding here. Every check is skipped, and only
            // the phase start and end are logged.
            if (Database.DoesTableExist("wenic"))
            {
                // fieldNames is the list every later step consults, so each column is checked only
                // if it appears here, and columns absent from a schema are skipped rather than
                // causing reader errors. The ordinals taken from it with GetArrayIndex are used as
                // reader column indexes. Its order must therefore match the column order that
                // SELECT * returns below.
                var fieldNames = Database.GetAllFieldNames("wenic");
                // stringFields names the columns the scan reads through the reader indexer and
                // ToString, so that a value the provider cannot convert is caught field by field.
                // It is filled only while the InvalidCharacterValueCheck rule is on. With that
                // rule off it stays empty, and the read step does nothing for any row.
                var stringFields = new List<string>();
                // Each pair below tests the same rule again and then checks that the field is
                // present. The order of the additions sets the order of the reads for each row,
                // and so the order of any logged read errors. id is the only name without the wc_
                // prefix read this way.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("id"))
                    stringFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_tnier"))
                    stringFields.Add("wc_tnier");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_tniee"))
                    stringFields.Add("wc_tniee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_tnico"))
                    stringFields.Add("wc_tnico");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_tniern"))
                    stringFields.Add("wc_tniern");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_tnicoe"))
                    stringFields.Add("wc_tnicoe");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_cnier"))
                    stringFields.Add("wc_cnier");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_cniee"))
                    stringFields.Add("wc_cniee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_cnico"))
                    stringFields.Add("wc_cnico");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_cniern"))
                    stringFields.Add("wc_cniern");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_cnioe"))
                    stringFields.Add("wc_cnioe");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_tlee"))
                    stringFields.Add("wc_tlee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_teee"))
                    stringFields.Add("wc_teee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_tuee"))
                    stringFields.Add("wc_tuee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_clee"))
                    stringFields.Add("wc_clee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_ceee"))
                    stringFields.Add("wc_ceee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_cuee"))
                    stringFields.Add("wc_cuee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_tleee"))
                    stringFields.Add("wc_tleee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_cleee"))
                    stringFields.Add("wc_cleee");
                // wc_pperiod is read as text like its neighbours, but later it gets its own
                // narrower range check. A failed read here exempts it from that check for the row.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_pperiod"))
                    stringFields.Add("wc_pperiod");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_terreb"))
                    stringFields.Add("wc_terreb");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_cerreb"))
                    stringFields.Add("wc_cerreb");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_teerebc"))
                    stringFields.Add("wc_teerebc");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_ceerebc"))
                    stringFields.Add("wc_ceerebc");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_teerebp"))
                    stringFields.Add("wc_teerebp");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacterValueCheck) && fieldNames.Contains("wc_ceerebp"))
                    stringFields.Add("wc_ceerebp");
                
                // dateFields pairs each date column's ordinal with its name. The key feeds
                // IsDBNull and GetDateTime, and the value is used only in messages. Only
                // datecreated and datemodified can appear, and only while
                // InvalidDateTimeValueCheck is on.
                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTimeValueCheck) && fieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTimeValueCheck) && fieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // validationFields is built without any rule test, because each rule is tested per
                // row inside the switch below. This list therefore records only which columns
                // exist and where they sit. Its order decides the order in which a row's findings
                // are logged.
                var validationFields = new List<KeyValuePair<int, string>>();
                // id, datecreated, datemodified, state and wc_ref get empty-value checks in the
                // switch. Every other entry gets numeric range checks.
                if (fieldNames.Contains("id"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                // datecreated can sit in both dateFields and this list, so one row may get both a
                // year finding and an empty-value finding for it.
                if (fieldNames.Contains("datecreated"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is also read separately for isComplete, which decides whether the
                // empty-value findings are errors or warnings.
                if (fieldNames.Contains("state"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                // wc_ref is not in stringFields, so no read failure can exempt it from its
                // empty-value check. It is also the column the orphan query joins on.
                if (fieldNames.Contains("wc_ref"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_ref"), "wc_ref"));
                // From here on, each name is both a text-read field and a range-checked field. An
                // InvalidOperationException on its read therefore suppresses its range checks for
                // that row.
                if (fieldNames.Contains("wc_tnier"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_tnier"), "wc_tnier"));
                if (fieldNames.Contains("wc_tniee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_tniee"), "wc_tniee"));
                if (fieldNames.Contains("wc_tnico"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_tnico"), "wc_tnico"));
                if (fieldNames.Contains("wc_tniern"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_tniern"), "wc_tniern"));
                if (fieldNames.Contains("wc_tnicoe"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_tnicoe"), "wc_tnicoe"));
                if (fieldNames.Contains("wc_cnier"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_cnier"), "wc_cnier"));
                if (fieldNames.Contains("wc_cniee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_cniee"), "wc_cniee"));
                if (fieldNames.Contains("wc_cnico"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_cnico"), "wc_cnico"));
                if (fieldNames.Contains("wc_cniern"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_cniern"), "wc_cniern"));
                if (fieldNames.Contains("wc_cnioe"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_cnioe"), "wc_cnioe"));
                if (fieldNames.Contains("wc_tlee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_tlee"), "wc_tlee"));
                if (fieldNames.Contains("wc_teee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_teee"), "wc_teee"));
                if (fieldNames.Contains("wc_tuee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_tuee"), "wc_tuee"));
                if (fieldNames.Contains("wc_clee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_clee"), "wc_clee"));
                if (fieldNames.Contains("wc_ceee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_ceee"), "wc_ceee"));
                if (fieldNames.Contains("wc_cuee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_cuee"), "wc_cuee"));
                if (fieldNames.Contains("wc_tleee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_tleee"), "wc_tleee"));
                if (fieldNames.Contains("wc_cleee"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_cleee"), "wc_cleee"));
                // wc_pperiod goes into the list like the others, but its case below uses different
                // bounds and logs errors instead of warnings.
                if (fieldNames.Contains("wc_pperiod"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_pperiod"), "wc_pperiod"));
                if (fieldNames.Contains("wc_terreb"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_terreb"), "wc_terreb"));
                if (fieldNames.Contains("wc_cerreb"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_cerreb"), "wc_cerreb"));
                if (fieldNames.Contains("wc_teerebc"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_teerebc"), "wc_teerebc"));
                if (fieldNames.Contains("wc_ceerebc"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_ceerebc"), "wc_ceerebc"));
                if (fieldNames.Contains("wc_teerebp"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_teerebp"), "wc_teerebp"));
                if (fieldNames.Contains("wc_ceerebp"))
                    validationFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wc_ceerebp"), "wc_ceerebp"));

                // The scan runs when any list is non-empty. validationFields ignores rule
                // settings, so a table with any listed column is scanned even when every value
                // rule is off. In that case each row costs only the DoCheckRule calls.
                if (stringFields.Count > 0 || dateFields.Count > 0 || validationFields.Count > 0)
                {
                    // Reports progress to the feedback phase before the possibly long read begins.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // LogStartTime here and LogEndTime after the reader block share this key, so
                    // the timing pair is logged even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wenic,Summary,Invalid values");
                    // Fetches every column of every row in one forward-only pass. The ordinals
                    // taken from fieldNames index into this result, and names are used for the
                    // text reads and the state lookup.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wenic]", "wenic");
                    // A null reader skips the whole scan, and nothing extra is logged for it here.
                    if (reader != null)
                    {
                        // i counts text reads, not rows. With four text fields, 4 × 25,000 =
                        // 100,000, so the first batch message appears after row 25,000.
                        var i = 0;
                        // addRecordReference starts true and is set false by the first value-scan
                        // finding that uses it. It is never set back, so across the whole scan
                        // only that first finding passes true. The date checks pass true
                        // themselves and do not change the flag.
                        var addRecordReference = true;
                        // batchNo numbers the progress messages from 1 upward and is never reset
                        // during the scan.
                        var batchNo = 0;
                        // value receives each text read. The read itself is the test, since
                        // failing to read is the condition being looked for.
                        var value = string.Empty;
                        // Cancellation is checked before each Read, so a cancel ends the scan
                        // after the current row finishes. The reader is still closed after the
                        // loop.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            // recordCheckList is created fresh for each row. It lists the fields
                            // whose read threw InvalidOperationException, so the switch below
                            // skips them for this row only.
                            var recordCheckList = new List<string>();
                            foreach (string fieldName in stringFields)
                            {
                                try
                                {
                                    // Reading by name and converting to text makes the provider
                                    // produce the value. A stored value it cannot convert throws
                                    // here, inside the try, rather than later in an unguarded
                                    // typed read.
                                    value = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // The provider's known message for an unreadable decimal gets
                                    // a plainer explanation; any other InvalidOperationException
                                    // is passed through with its own text. The match depends on
                                    // that exact message prefix, so a changed or localised message
                                    // falls to the else branch.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Cannot read value from '" + "wenic" + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique Id", addRecordReference);
                                    else
                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Cannot read value from '" + "wenic" + "." + fieldName + "'. Reason: " + ioex.Message + ".", "id", "Unique Id", addRecordReference);
                                    // Listing the field makes the switch below skip all of its
                                    // checks for this row.
                                    recordCheckList.Add(fieldName);
                                    // A read failure counts as a finding, so it uses up the single
                                    // record reference just like a rule failure.
                                    addRecordReference = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged with the same wording, but the
                                    // field is not added to recordCheckList. Its later checks
                                    // therefore still run for this row.
                                    HealthCheckerFeedback.LogTableError("wenic", reader, "Cannot read value from '" + "wenic" + "." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique Id", addRecordReference);
                                    addRecordReference = false;
                                }
                                // i rises once per text field per row, whether the read succeeded
                                // or threw.
                                i += 1;
                                // At 100,000 reads a numbered progress message is logged and the
                                // count restarts. With two text fields, the first message comes
                                // after row 50,000 and the second after row 100,000.
                                if (i == 100000)
                                {
                                    batchNo += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNo));
                                    i = 0;
                                }
                            }

                            // The date checks run on each row regardless of the read failures
                            // above, and each date is read only when it is not null.
                            foreach (var dateField in dateFields)
                            {
                                if (!reader.IsDBNull(dateField.Key))
                                {
                                    // Only years before 1899 are looked at further. A date in 1899
                                    // or later passes with no message.
                                    if (reader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        var dateValue = reader.GetDateTime(dateField.Key);
                                        // Worked example: 1752-12-31 has year 1752 and is logged
                                        // as an error, since 1753 is the lowest year SQL Server's
                                        // datetime type stores. 1800-06-01 is only a suspect-date
                                        // warning. Both messages pass true for the record
                                        // reference and leave addRecordReference unchanged.
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wenic", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wenic", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // isComplete is true when the state column exists and its text form is
                            // exactly "2". Testing fieldNames first avoids reading a missing
                            // column. It is worked out once per row, before the switch, and
                            // changes only the five empty-value cases.
                            var isComplete = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            // Rules are chosen by field name in a switch. A name added to
                            // validationFields without a matching case is silently not checked.
                            foreach (var valueField in validationFields)
                            {
                                // Fields whose text read failed are skipped here, so one bad value
                                // gives one read error rather than a further failing typed read.
                                if (!recordCheckList.Contains(valueField.Value))
                                {
                                    switch (valueField.Value)
                                    {
                                        // id counts as empty when it is null or reads as zero
                                        // through GetInt32Safe, under the NullValueCheck rule.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheck))
                                            {
                                                // C# binds && tighter than ||, so this reads as null
                                                // OR (zero AND not pre-migration). A null id is
                                                // reported in any mode, but an id of 0 is reported
                                                // only outside a pre-migration check. For example,
                                                // id 0 in a pre-migration run passes, and id 5 never
                                                // triggers.
                                                if (reader.IsDBNull(valueField.Key) || reader.GetInt32Safe(valueField.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    // A complete row (state "2") gets a warning and any
                                                    // other row an error; the message text is the same
                                                    // either way.
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.id' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.id' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    // Clearing the flag means only the first finding of
                                                    // the scan carries the record reference.
                                                    addRecordReference = false;
                                                }
                                            }
                                            break;                                            
                                        // datecreated counts as empty when it is null or equal to
                                        // VariantBlankDate. GetDateTime reads the column directly
                                        // here, so the check relies on the column holding a date
                                        // type.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheck))
                                            {
                                                // The null test comes first, so GetDateTime is never
                                                // called on a null value.
                                                if (reader.IsDBNull(valueField.Key) || reader.GetDateTime(valueField.Key) == VariantBlankDate)
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.datecreated' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.datecreated' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    addRecordReference = false;
                                                }
                                            }
                                            break;                                            
                                        // datemodified uses the same empty test as datecreated,
                                        // with VariantBlankDate as the blank value.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheck))
                                            {
                                                if (reader.IsDBNull(valueField.Key) || reader.GetDateTime(valueField.Key) == VariantBlankDate)
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.datemodified' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.datemodified' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    addRecordReference = false;
                                                }
                                            }
                                            break;                                            
                                        // state counts as empty when it is null or reads as zero
                                        // through GetInt16Safe. A row with state 0 or a null state
                                        // is never complete, since isComplete needs "2", so it is
                                        // always logged as an error.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheck))
                                            {
                                                // Worked example: state 0 fails here and isComplete
                                                // is false, giving an error. State 2 passes here,
                                                // and state 1 passes as well.
                                                if (reader.IsDBNull(valueField.Key) || reader.GetInt16Safe(valueField.Key) == 0)
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.state' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.state' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    addRecordReference = false;
                                                }
                                            }
                                            break;                                            
                                        // wc_ref counts as empty when it is null or GetStringSafe
                                        // returns an empty string. The orphan query below leaves
                                        // out empty and null wc_ref values, so an empty reference
                                        // is reported here and not there.
                                        case "wc_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheck))
                                            {
                                                if (reader.IsDBNull(valueField.Key) || reader.GetStringSafe(valueField.Key) == "")
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, "Field 'wenic.wc_ref' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, "Field 'wenic.wc_ref' value is empty but should have a value", "id", "Unique Id", addRecordReference);
                                                    addRecordReference = false;
                                                }
                                            }
                                            break;                                            
                                        // Each numeric range case follows one pattern. A null
                                        // value is skipped, and a zero value is skipped. Any other
                                        // value is compared with a fixed bound, and a breach logs
                                        // a warning naming the field, value and bound. The minimum
                                        // and maximum tests are under separate rules, so either
                                        // one can run alone.
                                        case "wc_tnier":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                // Null is not a range failure; empty values are the
                                                // NullValueCheck cases' job, and none is defined for
                                                // this field.
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // minimumValue holds the read value, used to skip
                                                    // zero and to show in the message. The comparison
                                                    // itself goes through FieldValueIsLess on the column
                                                    // ordinal.
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    // For this case the bound works out to -999999999.
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    // Worked example: -1000000000 is less than
                                                    // -999999999 and is warned about. -999999999 itself
                                                    // is not less and passes, and 0 is skipped before
                                                    // any comparison is made.
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        // The message names wc_tnier literally, so a copy of
                                                        // this case made for another field needs its text
                                                        // changed too.
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tnier' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        // Once any finding has used the record reference,
                                                        // later findings for this or any other row pass
                                                        // false.
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            // The maximum test reads the value again on its own
                                            // rather than reusing minimumValue, so it runs the
                                            // same way when the minimum rule is off.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // maximumValue is used only for the zero skip and
                                                    // the message; FieldValueIsGreater does the actual
                                                    // comparison.
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    // The upper bound has ten digits against nine on the
                                                    // lower bound, so the accepted range runs from
                                                    // -999999999 to 9999999999.
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    // Worked example: 10000000000 exceeds 9999999999 and
                                                    // is warned about, while 9999999999 passes.
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tnier' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_tniee uses the same bounds, -999999999 and
                                        // 9999999999, and logs warnings. Because it is also in
                                        // stringFields, a row whose text read of wc_tniee threw
                                        // InvalidOperationException never reaches this case.
                                        case "wc_tniee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    // minimumValue != 0 is tested first, so
                                                    // FieldValueIsLess is not called for zero values.
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tniee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    // Worked example: 12345678901 is above 9999999999
                                                    // and is logged as a warning naming wc_tniee.
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tniee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_tnico has the same range and warning level as the
                                        // cases before it. Only the field name in the two messages
                                        // differs.
                                        case "wc_tnico":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    // Worked example: -2000000000 is below -999999999
                                                    // and is warned about; -5 passes.
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tnico' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tnico' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_tniern follows the shared pattern with the range
                                        // -999999999 to 9999999999. A null value produces no
                                        // message from either test.
                                        case "wc_tniern":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tniern' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tniern' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_tnicoe follows the shared pattern; each of its two
                                        // tests can fire on its own, depending on which range
                                        // rules DoCheckRule enables.
                                        case "wc_tnicoe":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tnicoe' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tnicoe' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_cnier uses the same range and warning level as the
                                        // wc_tn fields above. Its text read failure also exempts
                                        // it for the row.
                                        case "wc_cnier":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    // Worked example: -999999998 is not below
                                                    // -999999999, so no warning is logged.
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cnier' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cnier' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_cniee follows the shared pattern. Its findings are
                                        // warnings, so a breach here never changes the error count
                                        // the way wc_pperiod does.
                                        case "wc_cniee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cniee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cniee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_cnico follows the shared pattern with bounds
                                        // -999999999 and 9999999999. It is reached only if the
                                        // name was present when fieldNames was read.
                                        case "wc_cnico":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cnico' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cnico' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_cniern follows the shared pattern; its message
                                        // carries both the read value and the bound it broke.
                                        case "wc_cniern":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cniern' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cniern' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_cnioe follows the shared pattern. It is the last
                                        // field of this group in list order, so its findings come
                                        // after the other NIC-style fields for the same row.
                                        case "wc_cnioe":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cnioe' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cnioe' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_tlee follows the shared pattern with the same wide
                                        // bounds. Only a non-zero, non-null value outside them is
                                        // reported.
                                        case "wc_tlee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    // Worked example: -1500000000 is below -999999999
                                                    // and is warned about; a value of 0 is skipped
                                                    // however the bound is set.
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tlee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tlee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_teee follows the shared pattern, with separate
                                        // warnings for the low and high breaches.
                                        case "wc_teee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_teee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_teee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_tuee follows the shared pattern. Like the others, it
                                        // relies on its ordinal from fieldNames lining up with the
                                        // SELECT * column order.
                                        case "wc_tuee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tuee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tuee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_clee follows the shared pattern with bounds
                                        // -999999999 and 9999999999.
                                        case "wc_clee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_clee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_clee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_ceee follows the shared pattern. Each of its warnings
                                        // passes the current addRecordReference, so it carries the
                                        // record reference only if it is the first finding of the
                                        // scan.
                                        case "wc_ceee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_ceee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_ceee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_cuee follows the shared pattern with the same bounds
                                        // and warning level.
                                        case "wc_cuee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cuee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cuee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_tleee follows the shared pattern. A value of exactly
                                        // 9999999999 is accepted, since only values strictly
                                        // greater are flagged.
                                        case "wc_tleee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tleee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_tleee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_cleee follows the shared pattern; it is the last of
                                        // the wide-range fields before wc_pperiod.
                                        case "wc_cleee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cleee' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cleee' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_pperiod has a far narrower range, -9 to 99. Breaches
                                        // are logged as errors rather than warnings, with wording
                                        // about the allowed value stored in the database field.
                                        case "wc_pperiod":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    // Worked example: -10 is below -9 and is logged as
                                                    // an error; -9 passes, and 0 is skipped before the
                                                    // comparison.
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -9;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        // This uses LogTableError, unlike the warning used
                                                        // by the other range cases, so a breach counts as an
                                                        // error.
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, String.Format("Field 'wenic.wc_pperiod' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    // Worked example: 100 exceeds 99 and is an error; 99
                                                    // passes, as does 12.
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 99;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        // The maximum breach is also an error, so both
                                                        // directions out of range for wc_pperiod are treated
                                                        // the same way.
                                                        HealthCheckerFeedback.LogTableError("wenic", reader, String.Format("Field 'wenic.wc_pperiod' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_terreb goes back to the wide range -999999999 to
                                        // 9999999999 and to warnings.
                                        case "wc_terreb":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_terreb' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_terreb' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_cerreb follows the shared pattern with the wide range
                                        // and warnings.
                                        case "wc_cerreb":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    // Worked example: -1000000001 is below -999999999
                                                    // and is warned about.
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cerreb' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_cerreb' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_teerebc follows the shared pattern. Its text read in
                                        // stringFields runs first for the row, and a failure there
                                        // skips both tests here.
                                        case "wc_teerebc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_teerebc' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_teerebc' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_ceerebc follows the shared pattern with the same
                                        // bounds; a null value is never reported by these tests.
                                        case "wc_ceerebc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_ceerebc' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_ceerebc' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_teerebp follows the shared pattern with the wide
                                        // range and warnings.
                                        case "wc_teerebp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_teerebp' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_teerebp' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                        // wc_ceerebp is the last case and the last field in
                                        // validationFields, so its findings are the last logged
                                        // for each row.
                                        case "wc_ceerebp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal minimumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MinValue : -999999999;
                                                    // Worked example: -999999999 equals the bound and is
                                                    // not less, so it passes without a warning.
                                                    if (minimumValue != 0 && reader.FieldValueIsLess(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_ceerebp' value '{0}' is less than the expected minimum value '{1}' for this field", minimumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldMaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal maximumValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal restrictedValue = valueField.Value == "id" ? (decimal)int.MaxValue : 9999999999;
                                                    if (maximumValue != 0 && reader.FieldValueIsGreater(valueField.Key, restrictedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wenic", reader, String.Format("Field 'wenic.wc_ceerebp' value '{0}' is greater than the expected maximum value '{1}' for this field", maximumValue, restrictedValue), "id", "Unique Id", addRecordReference);
                                                        addRecordReference = false;
                                                    }
                                                }
                                            }
                                            break;                                            
                                    }
                                }
                            }
                        }

                        // Closing here, after the loop ends by running out of rows or by
                        // cancellation, releases the reader before the later stages run their own
                        // queries.
                        reader.Close();
                        reader = null;
                    }
                    // Logged whether or not the reader was obtained, matching the start time
                    // logged above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenic,Summary,Invalid values");
                }

                // The duplicate stage is timed under its own key whenever its rule is on, even if
                // the inner condition skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wenic,Summary,Duplicates");
                    // Duplicates are not checked in a pre-migration run, after a cancel, or when
                    // the table has no id column. The start and end times are still logged in
                    // those cases.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY id with HAVING count(*) > 1 returns one row per repeated id
                        // value. Three rows sharing id 7 therefore give one finding, not three.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wenic] GROUP BY [id] HAVING count(*) > 1", "wenic");
                        if (reader != null)
                        {
                            var i = 0;
                            // This loop does not check cancellation; it reads every duplicate
                            // group the query returns.
                            while (reader.Read())
                            {
                                // i == 0 passes true for the record reference on the first group
                                // only. GetExpression on id supplies the repeated value shown in
                                // the message.
                                HealthCheckerFeedback.LogTableError("wenic", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique Id", i == 0);
                                i += 1;
                                // Resetting at 100,000 makes groups 1, 100001, 200001 and so on
                                // carry the record reference again.
                                if (i == 100000)
                                    i = 0;
                            }
                            // Closed after all groups are read, before the orphan stage opens its
                            // own reader.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenic,Summary,Duplicates");
                }

                // The orphan stage runs only under OrphanedRecordCheck, and unlike the duplicate
                // stage it also runs in pre-migration mode.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordCheck))
                {                
                    // The query needs the child column wc_ref; the parent column is checked next,
                    // after the timing starts.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && fieldNames.Contains("wc_ref"))
                    {
                        // The timing key names both wenic and wname, so each parent link would
                        // have its own start and end pair.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wenic,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Field names of wname are fetched with wenic as a second argument. If
                        // wname lacks wn_ref, the join is skipped without a finding, but the end
                        // time is still logged.
                        var parentFieldNames = Database.GetAllFieldNames("wname", "wenic");
                        if (parentFieldNames.Contains("wn_ref"))
                        {
                            // The LEFT OUTER JOIN keeps every wenic row, and rows with no matching
                            // wname have a null parent wn_ref. The <> '' filter drops empty
                            // references, and a null wc_ref also fails <> '' in SQL, so only
                            // non-empty references with no parent remain.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [wenic] child LEFT OUTER JOIN [wname] parent on child.[wc_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wc_ref] <> '') ", "wenic");
                            if (reader != null)
                            {
                                var i = 0;
                                // No cancellation check is made inside this loop; every orphan row
                                // returned is logged.
                                while (reader.Read())
                                {
                                    // ToKeyDisplayText formats the dangling wc_ref for the
                                    // message. The first row and every 100,000th after it pass
                                    // true for the record reference.
                                    HealthCheckerFeedback.LogTableError("wenic", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["wc_ref"].ToKeyDisplayText() + "'", "id", "Unique Id", i == 0);
                                    i += 1;
                                    // The same reset as the duplicate loop, so the record
                                    // reference recurs once per 100,000 orphans.
                                    if (i == 100000)
                                        i = 0;
                                }
                                // Closed after the last orphan row is read, before the stage's end
                                // time is logged.
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Paired with the start logged above, and logged even when wname has no
                        // wn_ref.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wenic,wname,Orphans");
                    }
                    // This second end-time key is logged whenever the orphan rule is on, even when
                    // the inner stage was skipped for cancellation or a missing wc_ref.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wenic,Orphans");
                }
            }
            // Closes the phase opened by LogPhaseStart, on both the existing-table and the
            // missing-table paths.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
