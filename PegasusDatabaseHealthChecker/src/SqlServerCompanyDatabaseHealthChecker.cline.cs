/*
 * Checks the rows of the cline table in a SQL Server company database and reports problems through
 * HealthCheckerFeedback, all inside one phase opened by LogPhaseStart and closed by LogPhaseEnd.
 * It first reads the table's column list. From the columns that exist and the rule types that
 * DoCheckRule enables, it builds three lists: fields to probe for unreadable values, date fields
 * to range-check, and fields that have their own value rules. One forward pass over SELECT *
 * applies those lists to each row, and all reports share a flag that starts true and is cleared
 * after the first report. Separate queries then find duplicate id values and cline rows whose
 * cy_cxref, cy_assembl or cy_cnref key has no parent row in chead or cname. Each stage checks
 * Result.ProcessCancelled before it starts or on each row, and records its timing under a
 * LogStartTime/LogEndTime label.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Public Methods

        #region void ValidateTable_cline()
        /// <summary>
        /// Runs every cline check and returns nothing; all findings go to HealthCheckerFeedback. It
        /// relies on the class members Database, DoCheckRule, IsPreMigrationHealthCheck and
        /// VariantBlankDate. Each individual check is tied to a column: if that column is not in
        /// the table's field list, the check is skipped without any message. A schema that lacks
        /// some columns therefore runs only the checks its columns support. A new rule for a new
        /// column needs three things: an entry in the right list below, a matching switch case, and
        /// a column-existence guard.
        /// </summary>
        private void ValidateTable_cline()
        {
            // Always paired with the LogPhaseEnd at the very end of the method. That call sits
            // outside the table-existence test, so the phase is closed even when the table is
            // missing. The phaseTable argument is the physical table name and phaseTableCaption is
            // the text shown alongside it, so changing one does not affect the other.
            HealthCheckerFeedback.LogPhaseStart("Table cline", phaseTable: "cline", phaseTableCaption: "W/Order Lines");

            // When the table does not exist, none of the checks run and no error is reported here.
            // Control falls straight through to LogPhaseEnd, so a missing cline table produces an
            // empty phase and no findings.
            if (Database.DoesTableExist("cline"))
            {
                {
                    // Every later Contains and GetArrayIndex call reads this list. The ordinals
                    // taken from it are passed straight to the reader as column indexes for the
                    // SELECT * query. For that to work, this list's order must match the reader's
                    // column order; if it did not, the date and rule checks would read the wrong
                    // columns.
                    var fieldNames = Database.GetAllFieldNames("cline", "");

                    // Get field list for not null checks
                    var notNullChecks = new List<string>();
                    // The CheckForNulls rule and the column's presence must both hold for a name
                    // to be added. With the rule switched off this list stays empty and the
                    // per-row probe loop does nothing. The list holds plain names rather than
                    // ordinals because the probe loop reads values with reader[fieldName].
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("id")) notNullChecks.Add("id");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_cvrecno")) notNullChecks.Add("cy_cvrecno");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_lineno")) notNullChecks.Add("cy_lineno");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_reqqty")) notNullChecks.Add("cy_reqqty");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_cmplqty")) notNullChecks.Add("cy_cmplqty");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_price")) notNullChecks.Add("cy_price");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_value")) notNullChecks.Add("cy_value");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_tomake")) notNullChecks.Add("cy_tomake");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_fromst")) notNullChecks.Add("cy_fromst");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_alloqty")) notNullChecks.Add("cy_alloqty");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_wipqty")) notNullChecks.Add("cy_wipqty");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_coquant")) notNullChecks.Add("cy_coquant");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_toproce")) notNullChecks.Add("cy_toproce");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_assmmin")) notNullChecks.Add("cy_assmmin");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls) && fieldNames.Contains("cy_wipval")) notNullChecks.Add("cy_wipval");

                    // Get list of additional fields that need to be read for date checks
                    var dateChecks = new List<KeyValuePair<int, string>>();
                    // Each entry pairs a reader ordinal (Key) with the column name (Value). The
                    // date loop reads by ordinal and uses the name only in messages. For example,
                    // if datecreated were the second column, the entry would be (1,
                    // "datecreated"). Only the CheckIncompleteDates rule controls this list.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckIncompleteDates) && fieldNames.Contains("datecreated")) dateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckIncompleteDates) && fieldNames.Contains("datemodified")) dateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckIncompleteDates) && fieldNames.Contains("cy_reqdate")) dateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_reqdate"), "cy_reqdate"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckIncompleteDates) && fieldNames.Contains("cy_issdate")) dateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_issdate"), "cy_issdate"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckIncompleteDates) && fieldNames.Contains("sq_crdate")) dateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckIncompleteDates) && fieldNames.Contains("sq_amdate")) dateChecks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));

                    // Get list of fields to be required to get summary information in case a reference integrity issue is identified
                    var infoFields = new List<KeyValuePair<int, string>>();
                    // Unlike the two lists above, this one is filled without consulting any rule.
                    // Each switch case below checks its own rule for every row. As a result this
                    // list is non-empty whenever any of these columns exists, so the "something to
                    // look for" test almost always passes, and the full-table scan runs even when
                    // every rule is off.
                    if (fieldNames.Contains("id")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                    if (fieldNames.Contains("datecreated")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    // state is in this list for its own empty-value check. It is also read
                    // separately by name to decide whether a row counts as posted, and that read
                    // does not use this ordinal.
                    if (fieldNames.Contains("state")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                    if (fieldNames.Contains("cy_cvrecno")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_cvrecno"), "cy_cvrecno"));
                    if (fieldNames.Contains("cy_lineno")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_lineno"), "cy_lineno"));
                    if (fieldNames.Contains("cy_reqqty")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_reqqty"), "cy_reqqty"));
                    if (fieldNames.Contains("cy_cmplqty")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_cmplqty"), "cy_cmplqty"));
                    if (fieldNames.Contains("cy_price")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_price"), "cy_price"));
                    if (fieldNames.Contains("cy_value")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_value"), "cy_value"));
                    // cy_subassm is the only text-code field here. It has no entry in the probe
                    // list, so a read failure on it is not caught by the per-field try/catch in
                    // the probe loop.
                    if (fieldNames.Contains("cy_subassm")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_subassm"), "cy_subassm"));
                    if (fieldNames.Contains("cy_tomake")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_tomake"), "cy_tomake"));
                    if (fieldNames.Contains("cy_fromst")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_fromst"), "cy_fromst"));
                    if (fieldNames.Contains("cy_alloqty")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_alloqty"), "cy_alloqty"));
                    if (fieldNames.Contains("cy_wipqty")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_wipqty"), "cy_wipqty"));
                    if (fieldNames.Contains("cy_coquant")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_coquant"), "cy_coquant"));
                    if (fieldNames.Contains("cy_toproce")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_toproce"), "cy_toproce"));
                    if (fieldNames.Contains("cy_assmmin")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_assmmin"), "cy_assmmin"));
                    // Fifteen of the nineteen candidate columns here are also probe candidates. If
                    // a probe already failed for a column on the current row, the switch below
                    // skips that column through fieldsInError and does not read it again.
                    if (fieldNames.Contains("cy_wipval")) infoFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cy_wipval"), "cy_wipval"));

                    // Thre is something to look for
                    if (notNullChecks.Count > 0 || dateChecks.Count > 0 || infoFields.Count > 0)
                    {
                        // This message is logged once, before the scan begins. The numbered batch
                        // messages inside the loop are logged later under the same phase.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                        // Config for business rule checks
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cline,Summary,Invalid values");
                        // One forward pass reads every column of every row. Each row is read once
                        // and then passed through the probe, date and rule loops in that order. If
                        // GetDataReader returns null, the loop is skipped, but LogEndTime still
                        // runs because it sits outside the null test and inside the using block.
                        using (var reader = Database.GetDataReader("SELECT * FROM [cline]", "cline", ""))
                        {
                            // A null reader gives no findings and no message for this stage. Only
                            // the start and end times are recorded.
                            if (reader != null)
                            {
                                // counter counts individual field probes, not rows, so the batch
                                // message depends on how many probe fields exist. With all fifteen
                                // probe columns present, the count reaches 99990 after 6666 rows.
                                // It hits 100000 on the tenth probe of row 6667, which logs batch
                                // 1 and resets to zero.
                                var counter = 0;
                                // Starts true and is passed to the first report. Almost every
                                // branch that reports something then sets it to false. It is
                                // declared outside the row loop and never set back to true, so for
                                // the rest of the scan those reports pass false. The date checks
                                // are the exception: they pass a literal true no matter what this
                                // flag holds.
                                var requiredfieldsWarningOnly = true;
                                // batchNo only grows and is used only in the progress message, so
                                // the first message reads "batch 1".
                                var batchNo = 0;
                                // Holds the last value read by the probe loop. Nothing in this
                                // method reads it afterwards; the probe matters only for whether
                                // the read throws.
                                var fieldValueCheck = string.Empty;

                                // Go through and check each row
                                while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                                {
                                    //Keep a record of any fields in this reader with read errors that we should not attempt to re-read
                                    List<string> fieldsInError = new List<string>();

                                    // A new fieldsInError list is created for each row just above,
                                    // so a field that failed on one row is read again on the next
                                    // row. Each field in notNullChecks is read by name and in list
                                    // order.
                                    foreach (var fieldName in notNullChecks)
                                    {
                                        //Method 1. try to grab the field value string representation generically. If this is null we know it is blank or invalid, and report both cases together.
                                        //Method 2. Catch Exceptions thrown for invalid values in numeric fields and report as a separate case
                                        try
                                        {
                                            //You cannot do the explicit toString, as the filedValue object target may be null, 
                                            //but this will 'reach-through' a null and not trigger an exception
                                            fieldValueCheck = reader[fieldName].ToString();
                                        }
                                        catch (InvalidOperationException iex)
                                        {
                                            // This branch depends on the exact start of the
                                            // provider's message text. If the text differs, for
                                            // example with a localized runtime, the exception
                                            // falls to the else branch and is reported with its
                                            // raw message instead of the explanation about
                                            // oversized values.
                                            if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            {
                                                // The call passes the table name, the live reader, a
                                                // message, the key column "id" with its caption
                                                // "Id", and the shared noise flag. The reader is
                                                // positioned on the failing row, so the call has the
                                                // row's data available.
                                                HealthCheckerFeedback.LogTableError(
                                                "cline",
                                                reader,
                                                $"Cannot read value from 'cline.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                "id", "Id",
                                                requiredfieldsWarningOnly);
                                            }
                                            else
                                            {
                                                // Covers every other InvalidOperationException. It
                                                // is still treated as a read failure for this field,
                                                // so the field is marked below as well.
                                                HealthCheckerFeedback.LogTableError(
                                                "cline",
                                                reader,
                                                $"Cannot read value from 'cline.{fieldName}'. Reason: {iex.Message}.",
                                                "id", "Id",
                                                requiredfieldsWarningOnly);
                                            }
                                            // Recording the field stops the info pass from reading
                                            // the same column again on this row. For example, if
                                            // cy_price throws here, case "cy_price" is skipped for
                                            // this row, and no second exception or duplicate
                                            // report occurs.
                                            fieldsInError.Add(fieldName);
                                            // Cleared only after the report has been logged, so
                                            // the first read failure in the whole scan is the one
                                            // that receives true.
                                            requiredfieldsWarningOnly = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            // Catches exceptions of any type other than
                                            // InvalidOperationException. This branch does not add
                                            // the field to fieldsInError, so the info pass below
                                            // may read the same column again on this row.
                                            HealthCheckerFeedback.LogTableError(
                                            "cline",
                                            reader,
                                            $"Cannot read value from 'cline.{fieldName}'. Reason: {ex.Message}.",
                                            "id", "Id",
                                            requiredfieldsWarningOnly);

                                            // Once this has happened for one field, typically it means there is something that will affect all fields - reduce noise in the log so that it does not happen again
                                            requiredfieldsWarningOnly = false;
                                        }
                                        // counter is incremented after every probe, whether the
                                        // read succeeded or failed, so the batch spacing depends
                                        // only on the row and field counts.
                                        counter++;
                                        // The test is for exact equality, and the reset below runs
                                        // every time it matches, so counter never goes past
                                        // 100000.
                                        if (counter == 100000)
                                        {
                                            batchNo++;
                                            // Uses string.Format rather than interpolation; the
                                            // output is the same, e.g. "Checking for invalid
                                            // values batch 3" for the third time the counter
                                            // reaches 100000.
                                            HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                            counter = 0;
                                        }
                                    }

                                    // Each entry's Key is the column ordinal and its Value is the
                                    // column name. These checks do not use fieldsInError, so a
                                    // date column is read here even if something else failed on
                                    // this row.
                                    foreach (var fieldName in dateChecks)
                                    {
                                        // NULL dates are skipped first, so GetDateTime is never
                                        // called on a NULL. Only years below 1899 go any further:
                                        // 1899 and later pass silently, and 1898 or earlier is
                                        // examined below. The check looks only at the year, not
                                        // the full date.
                                        if (!reader.IsDBNull(fieldName.Key) && reader.GetDateTime(fieldName.Key).Year < 1899) //Does not have to be a complete date, so check for year
                                        {
                                            // The value is read a second time, now as a local, so
                                            // both messages can format the same date as
                                            // dd/MM/yyyy.
                                            var dt = reader.GetDateTime(fieldName.Key);

                                            // Splits the old dates into two bands. A year of 1752
                                            // or earlier is an error; 1753 through 1898 is only a
                                            // warning. For example, 1700 logs an error, 1850 logs
                                            // a warning, and 1900 logs nothing. Both reports pass
                                            // true as the last argument and never change the
                                            // shared flag.
                                            if (dt.Year < 1753) //min date allowed by SQL server
                                            {
                                                //Is it invalid for SQL? This will cause migration to fail
                                                HealthCheckerFeedback.LogTableError("cline", reader, $"Invalid date '{dt.ToString("dd/MM/yyyy")}' in field '{fieldName.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            }
                                            else
                                            {
                                                //Suspect, but does not violate SQL date rule
                                                HealthCheckerFeedback.LogTableWarning("cline", reader, $"Suspect date '{dt.ToString("dd/MM/yyyy")}' in field '{fieldName.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                            }
                                        }
                                    }

                                    // The state column must exist for this to be true. The state
                                    // value's string form must also be exactly "2". A NULL state
                                    // comes back as DBNull, which prints as an empty string, so it
                                    // counts as not posted. Posted rows get warnings instead of
                                    // errors in the id, datecreated, datemodified and state
                                    // empty-value cases below.
                                    bool isposted = fieldNames.Contains("state") && reader["state"].ToString() == "2";

                                    // Goes through the columns in the order they were added to
                                    // infoFields, not the order they appear in the table.
                                    foreach (var field in infoFields)
                                    {
                                        //If this is not already reported in an error don't read it again
                                        if (!fieldsInError.Contains(field.Value))
                                        {
                                            // Each case name must match the string stored in
                                            // infoFields exactly. A column added to the list
                                            // without a matching case is silently ignored, because
                                            // the switch has no default branch.
                                            switch (field.Value)
                                            {
                                                // Even though id is a key rather than a foreign key,
                                                // its empty-value check runs under the
                                                // CheckForEmptyReferentialIntegrityForeignKeys rule,
                                                // like the other three empty-value cases.
                                                case "id":
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyReferentialIntegrityForeignKeys))
                                                    {
                                                        // && binds tighter than ||, so this reads as
                                                        // IsDBNull || (value == 0 &&
                                                        // !IsPreMigrationHealthCheck). A NULL id is always
                                                        // reported. An id of 0 is reported only outside a
                                                        // pre-migration check. For example, in a
                                                        // pre-migration run, id 0 gives no report and id
                                                        // NULL gives one.
                                                        if (reader.IsDBNull(field.Key) || reader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                        {
                                                            // Posted rows (state "2") get a warning and every
                                                            // other row gets an error; the message text is the
                                                            // same either way.
                                                            if (isposted)
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.id' value is empty but should have a value",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                            }
                                                            else
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.id' value is empty but should have a value",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                            }
                                                            // Cleared whether a warning or an error was logged,
                                                            // so later reports in this scan pass false.
                                                            requiredfieldsWarningOnly = false;
                                                        }
                                                    }
                                                    break;
                                                // Uses the same rule as the id case, not the
                                                // CheckIncompleteDates rule. A blank creation date
                                                // is reported here even when date checks are
                                                // switched off.
                                                case "datecreated":
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyReferentialIntegrityForeignKeys))
                                                    {
                                                        // A date is treated as empty when it is NULL or
                                                        // equal to the class's VariantBlankDate value. Any
                                                        // other date, however old, passes here and is left
                                                        // to the year-band check above.
                                                        if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                        {
                                                            // As in the id case, whether a blank date is a
                                                            // warning or an error depends only on the posted
                                                            // state of the row.
                                                            if (isposted)
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.datecreated' value is empty but should have a value",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                            }
                                                            else
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.datecreated' value is empty but should have a value",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                            }
                                                            requiredfieldsWarningOnly = false;
                                                        }
                                                    }
                                                    break;
                                                // Same logic as datecreated, applied to the
                                                // modification date column.
                                                case "datemodified":
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyReferentialIntegrityForeignKeys))
                                                    {
                                                        // The comparison against VariantBlankDate is exact
                                                        // equality, so a date that differs from it by any
                                                        // amount does not count as empty.
                                                        if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                        {
                                                            if (isposted)
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.datemodified' value is empty but should have a value",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                            }
                                                            else
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.datemodified' value is empty but should have a value",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                            }
                                                            requiredfieldsWarningOnly = false;
                                                        }
                                                    }
                                                    break;
                                                // The empty-state check reads the same column that
                                                // decided isposted, but here by ordinal with
                                                // GetInt16Safe.
                                                case "state":
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyReferentialIntegrityForeignKeys))
                                                    {
                                                        // This fires only for a NULL state or a state of 0.
                                                        // In both cases isposted was false, because the
                                                        // string form was "" or "0", not "2". So this case
                                                        // always takes the error branch below, never the
                                                        // warning branch.
                                                        if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                        {
                                                            if (isposted)
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.state' value is empty but should have a value",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                            }
                                                            else
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.state' value is empty but should have a value",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                            }
                                                            requiredfieldsWarningOnly = false;
                                                        }
                                                    }
                                                    break;
                                                // Each numeric case has two independent rules, min
                                                // and max. Either rule can be switched off on its
                                                // own, and each one reads the value again.
                                                case "cy_cvrecno":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        // NULL values are skipped here. If the field must
                                                        // not be NULL, that is handled by the probe loop,
                                                        // not by this range check.
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            // value is used only for the zero test and in the
                                                            // message. The range comparison itself is done by
                                                            // FieldValueIsLess on the reader's field.
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            // The literal fits in an int, so the int constructor
                                                            // of decimal is used. For example, -1000000000 is
                                                            // below -999999999 and is reported; -999999999
                                                            // itself is not.
                                                            var minValue = new decimal(-999999999);
                                                            // Zero is excluded before any comparison, so a zero
                                                            // value never triggers either bound, even one that
                                                            // would exclude it. This case passes false to the
                                                            // date band checks, not true.
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_cvrecno' value '{value}' is less than the allowed minimum value '-999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                // Reset only when a report was actually logged.
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        // The max rule reads the value independently of the
                                                        // min rule, so switching either rule off does not
                                                        // affect the other.
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            // 9999999999 does not fit in an int, so the long
                                                            // constructor is used. A value of 12345678901 is
                                                            // above this and is reported as an error.
                                                            var maxValue = new decimal(9999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_cvrecno' value '{value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // The line number range is -999999 to 9999999, so
                                                // the maximum has one more digit than the minimum.
                                                case "cy_lineno":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            // For example, -1000000 is reported as below the
                                                            // minimum, and -5 is not reported.
                                                            var minValue = new decimal(-999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_lineno' value '{value}' is less than the allowed minimum value '-999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            // For example, 10000000 is reported as above the
                                                            // maximum, 9999999 is not, and 0 is skipped by the
                                                            // zero test.
                                                            var maxValue = new decimal(9999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_lineno' value '{value}' is greater than the allowed maximum value '9999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // The quantity and price style fields from here on
                                                // share the range -99999999999 (eleven nines) to
                                                // 999999999999 (twelve nines). The min and max
                                                // messages use the same numbers as the constructors.
                                                case "cy_reqqty":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            // The value needs the long constructor of decimal.
                                                            // -100000000000 is reported and -99999999999 is not.
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_reqqty' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            // 1000000000000 is reported and 999999999999 is not.
                                                            // Both bounds are written out again in the message
                                                            // text, so changing a limit means changing both
                                                            // places.
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_reqqty' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // Same bounds and error severity as cy_reqqty.
                                                case "cy_cmplqty":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_cmplqty' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_cmplqty' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // Same bounds as the quantity fields. Negative
                                                // prices down to -99999999999 pass.
                                                case "cy_price":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_price' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_price' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // cy_value differs from the quantity fields in two
                                                // ways: a breach logs a warning rather than an
                                                // error, and the bounds are wider,
                                                // -99999999999999999 to 999999999999999999. Both
                                                // still fit the long constructor.
                                                case "cy_value":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            // Seventeen nines. For example, -100000000000000000
                                                            // is reported with the "expected minimum" wording,
                                                            // not the "allowed minimum" wording used elsewhere.
                                                            var minValue = new decimal(-99999999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_value' value '{value}' is less than the expected minimum value '-99999999999999999' for this field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                // The warning still clears the shared flag, just as
                                                                // an error would.
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            // Eighteen nines, which is below the largest long,
                                                            // so the literal compiles as a long.
                                                            // 1000000000000000000 would be reported as a
                                                            // warning.
                                                            var maxValue = new decimal(999999999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_value' value '{value}' is greater than the expected maximum value '999999999999999999' for this field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // cy_subassm is the only text field with a rule
                                                // here. It uses the
                                                // CheckTextValuesAreFromTheValidList rule, and a
                                                // breach is logged as a warning.
                                                case "cy_subassm":
                                                    // Value in code list rule:
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckTextValuesAreFromTheValidList))
                                                    {
                                                        // A NULL value is not checked at all. Only stored
                                                        // strings are compared against the allowed codes.
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetStringSafe(field.Key);
                                                            // The test is exact string equality, so " +" with a
                                                            // leading space, "++" and "x" are all reported. Only
                                                            // "+", "-" and the empty string pass. No trimming is
                                                            // done here, so any padding in the value would cause
                                                            // a report.
                                                            if (!(value == "+" || value == "-" || value == ""))
                                                            {
                                                                // ToKeyDisplayText formats the value for the
                                                                // message, and the message lists the accepted codes,
                                                                // with the empty string shown as [Empty].
                                                                HealthCheckerFeedback.LogTableWarning(
                                                                    "cline",
                                                                    reader,
                                                                    $"Unrecognized code '{value.ToKeyDisplayText()}' in field 'cline.{field.Value}'. Recognized codes are '-, +, [Empty]'",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // Same range and error severity as cy_reqqty.
                                                case "cy_tomake":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_tomake' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_tomake' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // Same range and error severity as cy_reqqty.
                                                case "cy_fromst":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_fromst' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_fromst' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // Same range and error severity as cy_reqqty.
                                                case "cy_alloqty":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_alloqty' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_alloqty' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // Same range and error severity as cy_reqqty.
                                                case "cy_wipqty":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_wipqty' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_wipqty' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // Same range and error severity as cy_reqqty.
                                                case "cy_coquant":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_coquant' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_coquant' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // Same range and error severity as cy_reqqty.
                                                case "cy_toproce":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_toproce' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_toproce' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // Same range and error severity as cy_reqqty.
                                                case "cy_assmmin":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_assmmin' value '{value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableError(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_assmmin' value '{value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // cy_wipval uses the quantity-field range but logs
                                                // warnings like cy_value. For example, 1000000000000
                                                // gives a warning, not an error.
                                                case "cy_wipval":
                                                    // Min value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotLessThanMinimum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var minValue = new decimal(-99999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsLess(field.Key, minValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_wipval' value '{value}' is less than the expected minimum value '-99999999999' for this field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // Max value rule
                                                    if (DoCheckRule(HealthCheckerRuleTypes.CheckNumericValuesAreNotGreaterThanMaximum))
                                                    {
                                                        if (!reader.IsDBNull(field.Key))
                                                        {
                                                            var value = reader.GetDecimalSafe(field.Key);
                                                            var maxValue = new decimal(999999999999);
                                                            if (value != decimal.Zero && reader.FieldValueIsGreater(field.Key, maxValue))
                                                            {
                                                                HealthCheckerFeedback.LogTableWarning(
                                                                    "cline",
                                                                    reader,
                                                                    $"Field 'cline.cy_wipval' value '{value}' is greater than the expected maximum value '999999999999' for this field",
                                                                    "id", "Id",
                                                                    requiredfieldsWarningOnly);
                                                                requiredfieldsWarningOnly = false;
                                                            }
                                                        }
                                                    }
                                                    // cy_wipval is the last case. Adding a rule for
                                                    // another column means adding a case and an
                                                    // infoFields entry; the probe list needs an entry
                                                    // only if the column should also be probed.
                                                    break;
                                            }
                                        }
                                    }
                                }

                                // Closes the reader before the end-time log. The enclosing using
                                // statement disposes it again on exit, including after a
                                // cancellation.
                                reader.Close();
                                reader.Dispose();
                            }

                            // This label matches the LogStartTime label used before the scan, so
                            // the pair brackets only this stage.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.cline,Summary,Invalid values");
                        }
                    }


                    // The duplicate search runs its own GROUP BY query, so it does not depend on
                    // the earlier scan having run or found anything.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicatePrimaryKeys))
                    {
                        // The start time is logged as soon as the rule is on, even if the
                        // conditions below skip the query, so this stage can record a near-empty
                        // timing.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cline,Summary,Duplicates");
                        // Skipped when the run was cancelled, when this is a pre-migration check,
                        // or when the table has no id column. In those cases only the start and
                        // end times are recorded.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Returns one row per id value that occurs more than once, along with
                            // its count. For example, three rows with id 42 produce a single
                            // result row, and so a single report.
                            using (var reader = Database.GetDataReader("SELECT [id], count(*) FROM [cline] GROUP BY [id] HAVING count(*) > 1", "cline", ""))
                            {
                                if (reader != null)
                                {
                                    // Despite its name, this is an int counter. The report's last
                                    // argument is true only when the counter is 0.
                                    var requiredfieldsWarningOnly = 0;
                                    while (reader.Read())
                                    {
                                        // The message takes its value from GetExpression("id"),
                                        // and each duplicated value produces exactly one report.
                                        HealthCheckerFeedback.LogTableError(
                                            "cline",
                                            reader,
                                            $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.",
                                            "id", "Id",
                                            requiredfieldsWarningOnly == 0);
                                        // The first duplicate passes true and the next 99999 pass
                                        // false. When the counter reaches 100000 it resets to 0,
                                        // so the 100001st duplicate passes true again.
                                        requiredfieldsWarningOnly++;
                                        if (requiredfieldsWarningOnly == 100000)
                                            requiredfieldsWarningOnly = 0;
                                    }

                                    // Closed here and disposed again by the using statement.
                                    reader.Close();
                                    reader.Dispose();
                                }
                            }
                        }
                        // Logged whenever the duplicate rule is on, whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cline,Summary,Duplicates");
                    }

                    // ref ints
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedReferentialIntegrityForeignKeys))
                    {
                        // Checks cline.cy_cxref against chead.cx_ref. It runs only if the run has
                        // not been cancelled and the child column exists.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cy_cxref"))
                        {
                            // The timer starts before the parent table's columns are checked, so a
                            // missing parent column still produces a start/end pair.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.cline,chead,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Fetches the parent table's columns; the second argument passes this
                            // child table's name. If chead has no cx_ref, the join is never
                            // attempted.
                            var parentfieldNames = Database.GetAllFieldNames("chead", "cline");
                            if (parentfieldNames.Contains("cx_ref"))
                            {
                                // The left join keeps child rows that have no matching parent, and
                                // IS NULL on the parent key keeps only those. The <> '' test drops
                                // empty keys. A NULL child key is dropped too, because comparing
                                // NULL with <> is never true in SQL. Only non-empty, unmatched
                                // keys are reported.
                                using (var reader = Database.GetDataReader("SELECT child.* FROM [cline] child LEFT OUTER JOIN [chead] parent on child.[cy_cxref] = parent.[cx_ref] where parent.[cx_ref] is null and (child.[cy_cxref] <> '') ", "cline", ""))
                                {
                                    if (reader != null)
                                    {
                                        // Plays the same role as the duplicate counter: the first
                                        // orphan and every 100000th after it pass true.
                                        var counter = 0;
                                        while (reader.Read())
                                        {
                                            // The orphan's key is read by name from the joined
                                            // child row and formatted with ToKeyDisplayText for
                                            // the message.
                                            HealthCheckerFeedback.LogTableError(
                                                "cline",
                                                reader,
                                                $"Referential integrity issue. No matching record can be found in 'chead' for foreign key '{reader["cy_cxref"].ToKeyDisplayText()}'",
                                                "id", "Id",
                                                counter == 0);
                                            // The counter resets on reaching 100000, so the 1st,
                                            // 100001st, 200001st and so on orphan pass true.
                                            counter++;
                                            if (counter == 100000)
                                                counter = 0;
                                        }
                                        reader.Close();
                                        reader.Dispose();
                                    }
                                }
                            }
                            // Logged whether or not chead had the parent column.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.cline,chead,Orphans");
                        }
                        // Checks cline.cy_assembl against cname.cn_ref, following the same pattern
                        // as the chead block.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cy_assembl"))
                        {
                            // This label is the same one the cy_cnref block uses, so when both
                            // columns exist the two stages record timings under one name.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.cline,cname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Fetches cname's columns here, and again for the next block; the
                            // result is not cached between blocks.
                            var parentfieldNames = Database.GetAllFieldNames("cname", "cline");
                            if (parentfieldNames.Contains("cn_ref"))
                            {
                                // The same left join shape as the chead query, with the empty or
                                // NULL child key excluded so that blank assembly references are
                                // not reported.
                                using (var reader = Database.GetDataReader("SELECT child.* FROM [cline] child LEFT OUTER JOIN [cname] parent on child.[cy_assembl] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cy_assembl] <> '') ", "cline", ""))
                                {
                                    if (reader != null)
                                    {
                                        // Separate from the previous block's counter, so the first
                                        // orphan in this block passes true again.
                                        var counter = 0;
                                        while (reader.Read())
                                        {
                                            // The message names cname and reads the cy_assembl key
                                            // by name from the child row.
                                            HealthCheckerFeedback.LogTableError(
                                                "cline",
                                                reader,
                                                $"Referential integrity issue. No matching record can be found in 'cname' for foreign key '{reader["cy_assembl"].ToKeyDisplayText()}'",
                                                "id", "Id",
                                                counter == 0);
                                            // The counter resets at 100000, exactly as in the
                                            // other two orphan blocks.
                                            counter++;
                                            if (counter == 100000)
                                                counter = 0;
                                        }
                                        reader.Close();
                                        reader.Dispose();
                                    }
                                }
                            }
                            // Logged whether or not cname had cn_ref.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.cline,cname,Orphans");
                        }
                        // A second reference from cline into cname, this one through cy_cnref. A
                        // row can be reported once here and once in the cy_assembl block if both
                        // keys are unmatched.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cy_cnref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.cline,cname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // Reads cname's columns a second time, independently of the previous
                            // block.
                            var parentfieldNames = Database.GetAllFieldNames("cname", "cline");
                            if (parentfieldNames.Contains("cn_ref"))
                            {
                                // The same join pattern, now on cy_cnref. Rows with an empty or
                                // NULL cy_cnref are never reported.
                                using (var reader = Database.GetDataReader("SELECT child.* FROM [cline] child LEFT OUTER JOIN [cname] parent on child.[cy_cnref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cy_cnref] <> '') ", "cline", ""))
                                {
                                    if (reader != null)
                                    {
                                        // A fresh counter, so this block's first orphan passes
                                        // true.
                                        var counter = 0;
                                        while (reader.Read())
                                        {
                                            // The message reads the cy_cnref key by name from the
                                            // child row.
                                            HealthCheckerFeedback.LogTableError(
                                                "cline",
                                                reader,
                                                $"Referential integrity issue. No matching record can be found in 'cname' for foreign key '{reader["cy_cnref"].ToKeyDisplayText()}'",
                                                "id", "Id",
                                                counter == 0);
                                            // The counter resets at 100000, as in the blocks
                                            // above.
                                            counter++;
                                            if (counter == 100000)
                                                counter = 0;
                                        }
                                        reader.Close();
                                        reader.Dispose();
                                    }
                                }
                            }
                            // Uses the same label as the cy_assembl block's end time.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.cline,cname,Orphans");
                        }

                        // Logged whenever the orphan rule is on, no matter which of the three
                        // blocks ran or was skipped by a cancellation.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cline,Orphans");
                    }
                }
            }

            // Runs on every path, including a missing table and a cancelled run, so each
            // LogPhaseStart at the top of this method is always closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
        #endregion Public Methods
    }
}
