/*
 * Checks the nominal history table for bad data and reports each finding through
 * HealthCheckerFeedback as an error or a warning. The routine first builds three field lists from
 * the table's actual columns, then scans every row once with a single reader, testing readability,
 * very old dates, empty mandatory values and numeric ranges. After the scan it runs separate SQL
 * queries for duplicate ids and for child rows with no matching parent in four related tables.
 * Each stage is gated by DoCheckRule and by the cancellation flag on HealthCheckerFeedback.Result,
 * and each stage's work is bracketed by paired start and end timing calls.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every nhist check in a fixed order: the row scan for invalid values, then duplicate
        /// ids, then the four orphan queries. Fields are looked up by name in the table's own field
        /// list first, so a column missing from this company's table is silently skipped rather
        /// than causing a read failure. The method returns nothing; all results go to
        /// HealthCheckerFeedback, and the phase start here is paired with the phase end at the very
        /// bottom, which runs whether or not the table exists.
        /// </summary>
        private void ValidateTable_nhist()
        {
            // Opens the feedback phase for this table; LogPhaseEnd at the end of the method closes
            // it on every path, including when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table nhist", "nhist", "Nominal History");

            // When the table does not exist, no checks run at all and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("nhist"))
            {
                // The field names fetched here drive every later decision: which fields are read,
                // which ordinals are used, and which orphan checks apply.
                string[] tableFields = Database.GetAllFieldNames("nhist");

                #region Text Fields: id, nh_rectype, nh_year, nh_period, nh_bal, nh_budg, nh_rbudg, nh_ptddr, nh_ptdcr, nh_fbal
                // Collects the fields whose values are read as a first test of readability. A
                // field that throws an InvalidOperationException when read is then excluded from
                // the content checks for that row. Each field is added only when rule 0 is enabled
                // and the column exists, so with rule 0 off this list stays empty.
                var textFields = new List<string>();

                // Each line repeats the same pattern: rule 0 must be on and the field must exist.
                // The order of adds sets the order in which values are read per row.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("id")) textFields.Add("id");

                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("nh_rectype")) textFields.Add("nh_rectype");

                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("nh_year")) textFields.Add("nh_year");

                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("nh_period")) textFields.Add("nh_period");

                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("nh_bal")) textFields.Add("nh_bal");

                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("nh_budg")) textFields.Add("nh_budg");

                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("nh_rbudg")) textFields.Add("nh_rbudg");

                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("nh_ptddr")) textFields.Add("nh_ptddr");

                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("nh_ptdcr")) textFields.Add("nh_ptdcr");

                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_0_Unreadable_Field_Values) && tableFields.Contains("nh_fbal")) textFields.Add("nh_fbal");
                #endregion

                #region Date Fields: datecreated, datemodified
                // Pairs each date field's reader ordinal with its name. The key is the field's
                // index in tableFields plus one, because the scan query puts RecNo() as recno
                // before the table's columns, shifting every table column one ordinal to the
                // right. For example, if datecreated is the third field, it sits at index 2 in
                // tableFields and at ordinal 3 in the reader.
                var dateFields = new List<KeyValuePair<int, string>>();

                // Both date fields are added only when rule 1 is on and the column exists; with
                // rule 1 off no date checks run.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_1_Date_Fields_Older_Than_1899) && tableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_1_Date_Fields_Older_Than_1899) && tableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                #endregion

                #region Missing Data (fields mandatory that should have a value): id, datecreated, datemodified, state, nh_rectype, nh_ntype, nh_nsubt, nh_nacnt, nh_year, nh_period, nh_bal, nh_budg, nh_rbudg, nh_ptddr, nh_ptdcr, nh_fbal
                // Lists every field that gets a content check, again keyed by reader ordinal
                // (field index plus one for the leading recno column). Unlike the other two lists,
                // this one is not gated by any rule here; the individual rule checks happen inside
                // the switch for each row. So this list is non-empty whenever the table has any of
                // these columns.
                var checkContent = new List<KeyValuePair<int, string>>();

                // The order of entries here is the order in which findings are logged for a row,
                // since the switch below is driven by iterating this list.
                if (tableFields.Contains("id")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
                if (tableFields.Contains("nh_rectype")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_rectype") + 1, "nh_rectype"));
                if (tableFields.Contains("nh_ntype")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_ntype") + 1, "nh_ntype"));
                if (tableFields.Contains("nh_nsubt")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_nsubt") + 1, "nh_nsubt"));
                if (tableFields.Contains("nh_nacnt")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_nacnt") + 1, "nh_nacnt"));
                if (tableFields.Contains("nh_year")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_year") + 1, "nh_year"));
                if (tableFields.Contains("nh_period")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_period") + 1, "nh_period"));
                if (tableFields.Contains("nh_bal")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_bal") + 1, "nh_bal"));
                if (tableFields.Contains("nh_budg")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_budg") + 1, "nh_budg"));
                if (tableFields.Contains("nh_rbudg")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_rbudg") + 1, "nh_rbudg"));
                if (tableFields.Contains("nh_ptddr")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_ptddr") + 1, "nh_ptddr"));
                if (tableFields.Contains("nh_ptdcr")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_ptdcr") + 1, "nh_ptdcr"));
                // nh_bal, nh_budg, nh_rbudg, nh_ptddr, nh_ptdcr and nh_fbal are listed here, but
                // their switch cases below only do range checks, so zero or null values in those
                // fields produce no empty-value finding.
                if (tableFields.Contains("nh_fbal")) checkContent.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nh_fbal") + 1, "nh_fbal"));
                #endregion

                // The full-table scan runs only if at least one list has entries. Because
                // checkContent is built without rule gating, in practice the scan runs whenever
                // the table contains any of the listed columns, even if every rule is off.
                if (textFields.Count > 0 || dateFields.Count > 0 || checkContent.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The timing label started here is ended at the end of this block, outside the
                    // reader null check, so the pair stays balanced even when no reader is
                    // returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,Summary,Invalid values");

                    // RecNo() is selected first and aliased as recno, which is why every ordinal
                    // in dateFields and checkContent is offset by one. The second argument passes
                    // the table name alongside the query.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nhist", "nhist");
                    // A null reader skips the whole scan; no finding is logged for it here.
                    if (reader != null)
                    {
                        // Counts individual field reads across all rows, not rows, and drives the
                        // batch progress message below.
                        int counter = 0;
                        // Passed as the last argument of most LogTable calls during the scan. It
                        // starts true and is set false after the first read failure, empty value
                        // or range finding, and stays false for the rest of the scan, across rows.
                        bool first = true;
                        // Number of completed 100000-read batches, used only in the progress
                        // message.
                        int batchCounter = 0;
                        // Holds the last value read as text; it is overwritten for each field and
                        // row.
                        string readData = String.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows, never in the middle of a row's checks. The reader is still
                        // closed after the loop ends.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            #region Find all fields where not encrypted
                            // Built fresh for every row, so a field that fails to read on one row
                            // is still checked normally on the next row if it reads there.
                            var unencryptedFields = new List<string>();
                            // Reading each field as text forces the provider to convert the stored
                            // value, which is where corrupt or oversized values surface as
                            // exceptions.
                            foreach (string fieldName in textFields)
                            {
                                try
                                {
                                    // The indexer looks the column up by name, so these reads do
                                    // not depend on the recno offset used for the ordinal-based
                                    // checks.
                                    readData = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // This message prefix from the OLE DB provider is singled out
                                    // to give a clearer explanation for numeric values too large
                                    // for their field; all other InvalidOperationException
                                    // messages are reported with the provider's own text.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Cannot read value from 'nhist." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique Id", first);
                                    else
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Cannot read value from 'nhist." + fieldName + "'. Reason: " + ioex.Message + ".", "id", "Unique Id", first);

                                    // Only this exception type adds the field to the skip list, so
                                    // the switch below will not try to read it again for this row.
                                    // A general exception is logged but the field stays eligible
                                    // for content checks.
                                    unencryptedFields.Add(fieldName);
                                    first = false;
                                }
                                catch (Exception ex)
                                {
                                    // Unlike the case above, the field is not added to
                                    // unencryptedFields, so its content checks still run for this
                                    // row.
                                    HealthCheckerFeedback.LogTableError("nhist", reader, "Cannot read value from 'nhist." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique Id", first);
                                    // Not an access violation, just the value cannot be read...might just be a blob/memo (but unlikely)
                                    first = false;
                                }

                                // The counter advances once per field read, so with ten text
                                // fields a batch message appears every 10000 rows; with no text
                                // fields the counter never moves and no batch messages appear.
                                counter++;
                                // Reaching exactly 100000 logs the batch number and resets the
                                // counter, so the message repeats every 100000 reads.
                                if (counter == 100000)
                                {
                                    ++batchCounter;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCounter));
                                    counter = 0;
                                }
                            }
                            #endregion

                            #region Check date fields prior to 1899
                            // Uses ordinals from dateFields, so these reads depend on the
                            // one-column offset from recno being correct.
                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                // Null dates are skipped. The year test is made here and the value
                                // is read again below for the message. Any year 1899 or later
                                // passes without a finding.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime tempDate = reader.GetDateTime(field.Key);
                                    // Splits old dates into two severities: a year before 1753 is
                                    // an error, a year from 1753 to 1898 is a warning. For
                                    // example, 1700 is logged as an error and 1850 as a warning.
                                    // Both calls pass true as the last argument rather than the
                                    // shared first flag, and neither clears first.
                                    if (tempDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Invalid date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Suspect date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion

                            #region Check contents of search criteria
                            // A row whose state reads as the text "2" is treated as on hold; for
                            // such rows the empty-value findings below are logged as warnings
                            // instead of errors. Range findings are not affected by this flag.
                            // When the table has no state column the flag is false and every empty
                            // value is an error.
                            bool onHold = (tableFields.Contains("state") && reader["state"].ToString() == "2");
                            // Runs for every row regardless of rule settings; each case checks its
                            // own rules, so with all rules off this loop only reads the switch
                            // keys.
                            foreach (var contentField in checkContent)
                            {
                                // Fields that threw InvalidOperationException on this row are
                                // skipped to avoid a second failing read. Fields never in
                                // textFields, such as state, nh_ntype, nh_nsubt and nh_nacnt, are
                                // never in this list, so they are always checked.
                                if (!unencryptedFields.Contains(contentField.Value))
                                {
                                    // Each case reads the value with the getter matching the
                                    // field's type: GetDecimalSafe for numeric fields, GetDateTime
                                    // for dates, GetInt16Safe for state and GetStringSafe for
                                    // character fields.
                                    switch (contentField.Value)
                                    {
                                        case "id":
                                            // An id is reported as empty under rule 6 only.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                // Because && binds tighter than ||, this reads as
                                                // null, or (zero and not a pre-migration check). A
                                                // null id is reported in every run, while a zero id
                                                // is reported only outside pre-migration checks.
                                                if (reader.IsDBNull(contentField.Key) || reader.GetDecimalSafe(contentField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.id' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.id' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                // A date counts as empty if it is null or equals
                                                // VariantBlankDate; any other date, even a very old
                                                // one, passes this test.
                                                if (reader.IsDBNull(contentField.Key) || reader.GetDateTime(contentField.Key) == VariantBlankDate)
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.datecreated' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.datecreated' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                // Same emptiness test as datecreated, applied to the
                                                // modification date.
                                                if (reader.IsDBNull(contentField.Key) || reader.GetDateTime(contentField.Key) == VariantBlankDate)
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.datemodified' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.datemodified' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                // A zero state counts as empty; the text comparison
                                                // for "2" above and this numeric read both use the
                                                // same column.
                                                if (reader.IsDBNull(contentField.Key) || reader.GetInt16Safe(contentField.Key) == 0)
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.state' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.state' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        // nh_rectype gets three independent checks: below zero,
                                        // above nine, and empty. A zero value is skipped by both
                                        // range tests and caught only by the empty test.
                                        case "nh_rectype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    decimal minimumValue = decimal.Zero;

                                                    // The non-zero test on the decimal value comes
                                                    // first, so a zero value never reaches
                                                    // FieldValueIsLess. With minimum zero, a value of -1
                                                    // is logged as an error.
                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_rectype' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // Numeric maximums in this method are gated by the
                                            // rule named for text field lengths; turning that rule
                                            // off disables every upper-bound check below.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    var valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var maximumValue = new decimal(9);

                                                    // A value of 10 exceeds the maximum of 9 and is
                                                    // logged as an error; 9 and zero produce nothing
                                                    // here.
                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_rectype' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // Here a zero nh_rectype counts as empty, unlike the
                                            // id case, regardless of whether this is a
                                            // pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                if (reader.IsDBNull(contentField.Key) || reader.GetDecimalSafe(contentField.Key) == 0)
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_rectype' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_rectype' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "nh_ntype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                // Character fields count as empty when null or when
                                                // GetStringSafe returns an empty string; no trimming
                                                // is done here, so the result for a space-padded
                                                // value depends on what GetStringSafe returns.
                                                if (reader.IsDBNull(contentField.Key) || reader.GetStringSafe(contentField.Key) == "")
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_ntype' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_ntype' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "nh_nsubt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                // Same emptiness test as nh_ntype, applied to
                                                // nh_nsubt.
                                                if (reader.IsDBNull(contentField.Key) || reader.GetStringSafe(contentField.Key) == "")
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_nsubt' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_nsubt' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        case "nh_nacnt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                // Same emptiness test, applied to nh_nacnt.
                                                if (reader.IsDBNull(contentField.Key) || reader.GetStringSafe(contentField.Key) == "")
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_nacnt' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_nacnt' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        // nh_year accepts -999 to 9999 without a range finding;
                                        // outside that band is an error, and zero falls to the
                                        // empty check.
                                        case "nh_year":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    // For example, -1000 is below -999 and is logged as
                                                    // an error, while -999 itself passes.
                                                    var minimumValue = new decimal(-999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_year' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    // For example, 10000 exceeds 9999 and is logged as
                                                    // an error.
                                                    var maximumValue = new decimal(9999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_year' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // A zero or null year is empty, and is downgraded to a
                                            // warning only for rows on hold.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                if (reader.IsDBNull(contentField.Key) || reader.GetDecimalSafe(contentField.Key) == 0)
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_year' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_year' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        // nh_period has two tiers in each direction. Below 1 is a
                                        // warning and below -9 is also an error; above 24 is a
                                        // warning and above 99 is also an error. For example, -10
                                        // produces both a warning and an error, 25 produces only a
                                        // warning, and 100 produces both.
                                        case "nh_period":
                                            // This first tier only warns, since values between -9
                                            // and 0 are outside the expected range but still
                                            // storable.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    decimal minimumValue = decimal.One;

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, String.Format("Field 'nhist.nh_period' value '{0}' is less than the expected minimum value '{1}' for this field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // The same rule gates the second, stricter minimum;
                                            // both blocks run for the same value, so a value
                                            // failing both is logged twice.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var minimumValue = new decimal(-9);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_period' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // Warning tier for the upper bound: 25 to 99 gives a
                                            // warning only.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    var valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var maximumValue = new decimal(24);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, String.Format("Field 'nhist.nh_period' value '{0}' is greater than the expected maximum value '{1}' for this field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // Error tier for the upper bound: above 99 adds an
                                            // error to the warning already logged.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    var valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var maximumValue = new decimal(99);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_period' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // Zero is not caught by either range tier because each
                                            // skips zero; it is reported here instead.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_6_Empty_Important_Fields))
                                            {
                                                if (reader.IsDBNull(contentField.Key) || reader.GetDecimalSafe(contentField.Key) == 0)
                                                {
                                                    if (onHold)
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, "Field 'nhist.nh_period' value is empty but should have a value", "id", "Unique Id", first);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Field 'nhist.nh_period' value is empty but should have a value", "id", "Unique Id", first);
                                                    first = false;
                                                }
                                            }
                                            break;
                                        // nh_bal is checked only against range bounds, both as
                                        // warnings, and has no empty check.
                                        case "nh_bal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    // The lower bound here has one fewer digit than the
                                                    // upper bound below, so the accepted band is
                                                    // -9999999999999 to 99999999999999.
                                                    var minimumValue = new decimal(-9999999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, String.Format("Field 'nhist.nh_bal' value '{0}' is less than the expected minimum value '{1}' for this field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    // A value above this bound gives a warning, not an
                                                    // error.
                                                    var maximumValue = new decimal(99999999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, String.Format("Field 'nhist.nh_bal' value '{0}' is greater than the expected maximum value '{1}' for this field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            // Zero and null nh_bal values produce no finding in
                                            // this case.
                                            break;
                                        // nh_budg and nh_rbudg share the same bounds, -999999999
                                        // to 9999999999, and both report breaches as errors;
                                        // neither has an empty check.
                                        case "nh_budg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var minimumValue = new decimal(-999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_budg' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    var valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var maximumValue = new decimal(9999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_budg' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and severities as nh_budg.
                                        case "nh_rbudg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var minimumValue = new decimal(-999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_rbudg' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var maximumValue = new decimal(9999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_rbudg' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nh_ptddr and nh_ptdcr use the same bounds as nh_bal,
                                        // reported as warnings, with no empty check.
                                        case "nh_ptddr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var minimumValue = new decimal(-9999999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, String.Format("Field 'nhist.nh_ptddr' value '{0}' is less than the expected minimum value '{1}' for this field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    var valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var maximumValue = new decimal(99999999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, String.Format("Field 'nhist.nh_ptddr' value '{0}' is greater than the expected maximum value '{1}' for this field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and severities as nh_ptddr.
                                        case "nh_ptdcr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var minimumValue = new decimal(-9999999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, String.Format("Field 'nhist.nh_ptdcr' value '{0}' is less than the expected minimum value '{1}' for this field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var maximumValue = new decimal(99999999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhist", reader, String.Format("Field 'nhist.nh_ptdcr' value '{0}' is greater than the expected maximum value '{1}' for this field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // nh_fbal uses -999999999999 to 9999999999999 and reports
                                        // breaches as errors; there is no empty check.
                                        case "nh_fbal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_3_Minimum_Numeric_Values))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    decimal valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    var minimumValue = new decimal(-999999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsLess<decimal>(contentField.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_fbal' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueOutOfRange, minimumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleType_4_Maximum_Length_of_Text_Fields))
                                            {
                                                if (!reader.IsDBNull(contentField.Key))
                                                {
                                                    var valueOutOfRange = reader.GetDecimalSafe(contentField.Key);
                                                    // For example, 10000000000000 exceeds this bound by
                                                    // one and is logged as an error.
                                                    var maximumValue = new decimal(9999999999999);

                                                    if (valueOutOfRange != decimal.Zero && reader.FieldValueIsGreater<decimal>(contentField.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhist", reader, String.Format("Field 'nhist.nh_fbal' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueOutOfRange, maximumValue), "id", "Unique Id", first);
                                                        first = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                            #endregion
                        }
                        // Closing the reader ends the scan; the reference is cleared so the name
                        // can be reused by later blocks without holding the old reader.
                        reader.Close();
                        reader = null;
                    }

                    // Ends the timing started before the scan, whether or not the reader was
                    // obtained.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,Summary,Invalid values");
                }

                #region Check For Duplicates
                // The duplicate check is a separate query rather than part of the row scan, so it
                // runs even when the scan above was skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_7_Duplicate_Primary_Keys))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,Summary,Duplicates");

                    // Cancellation is checked once before the query; if cancelled, only the timing
                    // start and end are logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Skipped entirely for pre-migration checks, matching the relaxed zero-id
                        // rule in the scan, and when the table has no id column.
                        if (!IsPreMigrationHealthCheck && tableFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Returns one row per id value that appears more than once, so an id
                            // stored three times gives one finding, not two.
                            OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM nhist GROUP BY id HAVING count(*) > 1", "nhist");

                            if (reader != null)
                            {
                                int counter = 0;

                                // This loop does not test the cancellation flag, so every
                                // duplicate group is reported once the query starts.
                                while (reader.Read())
                                {
                                    // The last argument is true for the first group and again
                                    // after every 100000 groups, because counter is reset to zero
                                    // below.
                                    HealthCheckerFeedback.LogTableError("nhist", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique Id", counter == 0);

                                    ++counter;

                                    // Resets so that counter == 0 becomes true again on the next
                                    // group: groups 1, 100001, 200001 and so on get true.
                                    if (counter == 100000) counter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,Summary,Duplicates");
                }
                #endregion

                // All four orphan checks share this one rule gate; each still checks cancellation
                // and its own column presence.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleType_8_Orphaned_Child_Records))
                {
                    #region Check for Orphans: nacnt(nh_nacnt, nh_ncntr)
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Both child columns must exist, because the join key is built from the
                        // two of them together.
                        if (tableFields.Contains("nh_nacnt") && tableFields.Contains("nh_ncntr"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,nacnt,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent's fields are fetched with the child table name as a
                            // second argument; if the parent lacks either key column, no query
                            // runs but the timing start and end still pair up.
                            var parentFields = Database.GetAllFieldNames("nacnt", "nhist");
                            if (parentFields.Contains("na_acnt") && parentFields.Contains("na_cntr"))
                            {
                                // Joins child to parent on the concatenation of the two key parts
                                // on each side, and keeps children whose parent key came back null
                                // from the outer join. Children where both key parts are blank are
                                // excluded, so an unlinked history row with no account is not
                                // reported. Because the parts are concatenated, a match is made on
                                // the combined text, not on each part separately.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM nhist child LEFT OUTER JOIN nacnt parent on child.nh_nacnt+child.nh_ncntr == parent.na_acnt+parent.na_cntr where IsNull(parent.na_acnt) and (child.nh_nacnt != \"\" or child.nh_ncntr != \"\") ", "nhist");
                                if (reader != null)
                                {
                                    int counter = 0;

                                    while (reader.Read())
                                    {
                                        // The foreign key is shown as the two parts joined by a
                                        // pipe, each formatted by ToKeyDisplayText.
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '" + reader["nh_nacnt"].ToKeyDisplayText() + "|" + reader["nh_ncntr"].ToKeyDisplayText() + "'", "id", "Unique Id", counter == 0);

                                        ++counter;

                                        // Same reset as in the duplicate loop: the first orphan
                                        // and every 100000th after it pass true.
                                        if (counter == 100000) counter = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,nacnt,Orphans");
                        }
                    }
                    #endregion

                    #region Check for Orphans: njob(nh_job)
                    // nh_job is a single-column key, so only the one child column and one parent
                    // column need to exist.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (tableFields.Contains("nh_job"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,njob,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // If njob has no no_job column, this check logs only its timing and
                            // nothing else.
                            var parentFields = Database.GetAllFieldNames("njob", "nhist");
                            if (parentFields.Contains("no_job"))
                            {
                                // Finds history rows whose nh_job is not blank and matches no njob
                                // row; blank job codes are not treated as orphans.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM nhist child LEFT OUTER JOIN njob parent on child.nh_job == parent.no_job where IsNull(parent.no_job) and (child.nh_job != \"\") ", "nhist");
                                if (reader != null)
                                {
                                    int counter = 0;

                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Referential integrity issue. No matching record can be found in 'njob' for foreign key '" + reader["nh_job"].ToKeyDisplayText() + "'", "id", "Unique Id", counter == 0);

                                        ++counter;

                                        if (counter == 100000) counter = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,njob,Orphans");
                        }
                    }
                    #endregion

                    #region Check for Orphans: nsubt(nh_nsubt, nh_ntype)
                    // The nsubt key concatenates sub-type then type on both sides, in the same
                    // order, so the combined text lines up.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (tableFields.Contains("nh_nsubt") && tableFields.Contains("nh_ntype"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,nsubt,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            var parentFields = Database.GetAllFieldNames("nsubt", "nhist");
                            if (parentFields.Contains("ns_subt") && parentFields.Contains("ns_type"))
                            {
                                // Rows with both nh_nsubt and nh_ntype blank are excluded; if
                                // either part has text and no parent matches the combined key, the
                                // row is reported.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM nhist child LEFT OUTER JOIN nsubt parent on child.nh_nsubt+child.nh_ntype == parent.ns_subt+parent.ns_type where IsNull(parent.ns_subt) and (child.nh_nsubt != \"\" or child.nh_ntype != \"\") ", "nhist");
                                if (reader != null)
                                {
                                    int counter = 0;

                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Referential integrity issue. No matching record can be found in 'nsubt' for foreign key '" + reader["nh_nsubt"].ToKeyDisplayText() + "|" + reader["nh_ntype"].ToKeyDisplayText() + "'", "id", "Unique Id", counter == 0);

                                        ++counter;

                                        if (counter == 100000) counter = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,nsubt,Orphans");
                        }
                    }
                    #endregion

                    #region Check for Orphans: nproj(nh_project)
                    // nh_project is checked the same way as nh_job: a single-column key, with
                    // blank values excluded.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (tableFields.Contains("nh_project"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.nhist,nproj,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            var parentFields = Database.GetAllFieldNames("nproj", "nhist");
                            if (parentFields.Contains("nr_project"))
                            {
                                // Finds history rows with a non-blank project code that matches no
                                // nproj row.
                                OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM nhist child LEFT OUTER JOIN nproj parent on child.nh_project == parent.nr_project where IsNull(parent.nr_project) and (child.nh_project != \"\") ", "nhist");
                                if (reader != null)
                                {
                                    int counter = 0;

                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("nhist", reader, "Referential integrity issue. No matching record can be found in 'nproj' for foreign key '" + reader["nh_project"].ToKeyDisplayText() + "'", "id", "Unique Id", counter == 0);

                                        ++counter;

                                        if (counter == 100000) counter = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,nproj,Orphans");
                        }
                    }
                    #endregion
                    
                    // Logged after all four orphan blocks, whether or not any of them ran or the
                    // process was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nhist,Orphans");
                }
            } // Does Table Exist
            // Closes the phase opened at the start of the method; it sits outside the table-exists
            // test, so it runs on every path.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
