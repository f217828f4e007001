/*
 * Checks the jcntr table of a company database and reports problems through HealthCheckerFeedback.
 * It first combines the table's field names with the enabled rule types to build three lists:
 * decimal fields to probe, date fields to range-check, and fields that need a value or must fall
 * within bounds. It then reads every row once through a reader whose first column is the record
 * number. After that pass it runs GROUP BY queries for repeated jc_cntract and id values, and a
 * LEFT OUTER JOIN against sname to find jc_account values with no parent. Each stage is skipped
 * when its rule is off or its fields are absent, and most stages also stop on cancellation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the jcntr checks in a fixed order: invalid values, then duplicates, then orphans.
        /// It returns nothing, and every finding leaves through HealthCheckerFeedback calls. A
        /// missing table produces only the phase start and end entries.
        /// </summary>
        private void ValidateTable_jcntr()
        {
            // Opens the phase that the LogPhaseEnd at the end of the method closes. That closing
            // call sits outside the table-exists test, so the pair is logged even when jcntr is
            // absent.
            HealthCheckerFeedback.LogPhaseStart("Table jcntr", "jcntr", "Contracts");

            // Every check below depends on this test. When the table does not exist, nothing is
            // read and its absence is not reported here.
            if (Database.DoesTableExist("jcntr"))
            {
                // This field-name list drives every later decision. Each rule is applied only to
                // fields present in it, and positions taken from it become reader ordinals. A
                // table lacking a field drops that field's checks instead of failing on a missing
                // column.
                var tableFields = Database.GetAllFieldNames("jcntr", "");

                // Names of numeric fields whose values are read as text only to see whether the
                // provider can convert them. A read that throws marks the field as unreadable for
                // the current row.
                var decimalFields = new List<string>();
                // DoCheckRule is consulted once per candidate field. If DecimalFieldTypeRule is
                // disabled the list stays empty, and the row loop makes no decimal probe.
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("id"))
                        decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("jc_rate"))
                        decimalFields.Add("jc_rate");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("jc_length"))
                        decimalFields.Add("jc_length");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("jc_ttcstbg"))
                        decimalFields.Add("jc_ttcstbg");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("jc_ttcstrv"))
                        decimalFields.Add("jc_ttcstrv");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("jc_ttwofbg"))
                        decimalFields.Add("jc_ttwofbg");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("jc_ttwofrv"))
                        decimalFields.Add("jc_ttwofrv");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("jc_ttrevbg"))
                        decimalFields.Add("jc_ttrevbg");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("jc_ttrevrv"))
                        decimalFields.Add("jc_ttrevrv");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldTypeRule))
                    if (tableFields.Contains("jc_comitval"))
                        decimalFields.Add("jc_comitval");

                // Each entry pairs a reader ordinal with a field name. The +1 shifts past the
                // recno column that the SELECT below puts first. For example, if datecreated sits
                // at position 1 of tableFields, its key is 2, and that ordinal is passed to
                // IsDBNull and GetDateTime.
                var dateFields = new List<KeyValuePair<int, string>>();
                // With DateRangeRule off this list is empty, and the date loop in the row pass
                // does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeRule))
                    if (tableFields.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeRule))
                    if (tableFields.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeRule))
                    if (tableFields.Contains("jc_stdate"))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_stdate") + 1, "jc_stdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeRule))
                    if (tableFields.Contains("jc_xcmp"))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_xcmp") + 1, "jc_xcmp"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeRule))
                    if (tableFields.Contains("jc_astdate"))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_astdate") + 1, "jc_astdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeRule))
                    if (tableFields.Contains("jc_cmdate"))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_cmdate") + 1, "jc_cmdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeRule))
                    if (tableFields.Contains("sq_crdate"))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeRule))
                    if (tableFields.Contains("sq_amdate"))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Unlike the two lists above, this one is built without any rule test. The rule
                // for each field (FieldHasValue or one of the range rules) is checked per row
                // inside the switch. Keys use the same +1 ordinal shift as dateFields.
                var mustHaveFields = new List<KeyValuePair<int, string>>();
                // id appears both here and among the decimal fields. A row whose id read threw
                // InvalidOperationException is therefore skipped here through invalidDecimalFields
                // instead of being read a second time.
                if (tableFields.Contains("id"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
                if (tableFields.Contains("datecreated"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (tableFields.Contains("datemodified"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (tableFields.Contains("state"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
                if (tableFields.Contains("jc_rate"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_rate") + 1, "jc_rate"));
                if (tableFields.Contains("jc_length"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_length") + 1, "jc_length"));
                if (tableFields.Contains("jc_ttcstbg"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_ttcstbg") + 1, "jc_ttcstbg"));
                if (tableFields.Contains("jc_ttcstrv"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_ttcstrv") + 1, "jc_ttcstrv"));
                if (tableFields.Contains("jc_ttwofbg"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_ttwofbg") + 1, "jc_ttwofbg"));
                if (tableFields.Contains("jc_ttwofrv"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_ttwofrv") + 1, "jc_ttwofrv"));
                if (tableFields.Contains("jc_ttrevbg"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_ttrevbg") + 1, "jc_ttrevbg"));
                if (tableFields.Contains("jc_ttrevrv"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_ttrevrv") + 1, "jc_ttrevrv"));
                if (tableFields.Contains("jc_comitval"))
                    mustHaveFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("jc_comitval") + 1, "jc_comitval"));

                // The full-table read happens only if at least one list has entries.
                // mustHaveFields gets an entry for any listed field that exists, so the scan runs
                // whenever the table has any of those columns, even with every rule disabled.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || mustHaveFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The start and end timing entries must use the same key string. LogEndTime
                    // below repeats this exact text, so changing one requires changing the other.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jcntr,Summary,Invalid values");

                    // RecNo() is selected first so that each column's ordinal is its table
                    // position plus one, which the keys in dateFields and mustHaveFields rely on.
                    // The same reader is passed to every log call for the current row.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jcntr", "jcntr", "");

                    // A null reader means no rows are examined. The row pass is skipped, but the
                    // end time is still logged.
                    if (reader != null)
                    {
                        // Counts decimal field reads, not rows, and triggers a progress message
                        // each time it reaches 100000. With three decimal fields, each row adds
                        // three, so the first message appears on the first read of row 33334
                        // (33333 × 3 = 99999).
                        int iBatchCount = 0;
                        // Shared across all rows and all checks in this pass. It stays true only
                        // until the first finding that passes it is logged; every later call in
                        // the pass then receives false. The date checks pass a literal true
                        // instead and do not change it.
                        bool isFirstInstance = true;
                        int batchNumber = 0;
                        // Holds the text of the last decimal read. The value itself is not used
                        // afterwards; the read matters only for whether it throws.
                        string fieldValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel stops the pass at
                        // the next row boundary. The reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Recreated per row, so a field that failed on one row is still
                            // checked on the next. It lists the decimal fields whose read threw
                            // InvalidOperationException on this row.
                            var invalidDecimalFields = new List<string>();

                            // This loop must run before the mustHaveFields switch. It fills
                            // invalidDecimalFields, which the switch consults to avoid reading the
                            // same failing column again.
                            foreach (string decimalField in decimalFields)
                            {
                                try
                                {
                                    // Indexing by name and converting with ToString makes the
                                    // provider produce the value. A stored number it cannot
                                    // convert therefore surfaces here as an exception, before the
                                    // typed reads in the switch.
                                    fieldValue = reader[decimalField].ToString();
                                }
                                catch (System.InvalidOperationException exception)
                                {
                                    // The message prefix identifies the provider's decimal
                                    // conversion failure, which gets an explanation that the value
                                    // is probably too large for the field. Any other
                                    // InvalidOperationException is logged with its own message.
                                    // Both are logged against jc_cntract.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jcntr", reader, String.Format("Cannot read value from '{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "jcntr." + decimalField), "jc_cntract", "Contract", isFirstInstance);
                                    else
                                        HealthCheckerFeedback.LogTableError("jcntr", reader, "Cannot read value from 'jcntr." + decimalField + "'. Reason: " + exception.Message + ".", "jc_cntract", "Contract", isFirstInstance);
                                    // Only this catch records the field. So only an
                                    // InvalidOperationException suppresses the later empty-value
                                    // and range checks for that field on this row.
                                    invalidDecimalFields.Add(decimalField);
                                    isFirstInstance = false;
                                }
                                catch (Exception exception)
                                {
                                    // Other exceptions are logged the same way, but the field is
                                    // not added to invalidDecimalFields, so the switch below still
                                    // reads it.
                                    HealthCheckerFeedback.LogTableError("jcntr", reader, "Cannot read value from 'jcntr." + decimalField + "'. Reason: " + exception.Message + ".", "jc_cntract", "Contract", isFirstInstance);
                                    isFirstInstance = false;
                                }
                                // Incremented once per decimal field per row, including reads that
                                // threw.
                                iBatchCount += 1;
                                // On reaching 100000 the batch number rises and the counter
                                // resets. This produces "batch 1", "batch 2" and so on, one
                                // message per 100000 reads.
                                if (iBatchCount == 100000)
                                {
                                    batchNumber += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    iBatchCount = 0;
                                }
                            }

                            // Check Date Values
                            foreach (KeyValuePair<int, string> dateFieldInfo in dateFields)
                            {
                                // Null dates are skipped here. Emptiness is checked separately by
                                // FieldHasValue, and only for datecreated and datemodified.
                                if (!reader.IsDBNull(dateFieldInfo.Key))
                                {
                                    // Only years before 1899 are reported. For example, 15/06/1700
                                    // gives an error, 15/06/1850 gives a warning, and 01/01/1899
                                    // or any later date gives nothing.
                                    if (reader.GetDateTime(dateFieldInfo.Key).Year < 1899)
                                    {
                                        var dt = reader.GetDateTime(dateFieldInfo.Key);
                                        // Years before 1753 are errors, matching the floor stated
                                        // in the message; years 1753 to 1898 are only warnings.
                                        // Both date messages are keyed on id rather than
                                        // jc_cntract.
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("jcntr", reader, String.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", dt.ToString("dd/MM/yyyy"), dateFieldInfo.Value), "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", dt.ToString("dd/MM/yyyy"), dateFieldInfo.Value), "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check for required values
                            var isCriticalError = tableFields.Contains("state") && reader["state"].ToString() == "2";

                            // isCriticalError is true only when the table has a state column and
                            // this row's state reads as "2". In that case every empty-value
                            // finding below is logged as a warning instead of an error; range
                            // findings are unaffected.
                            foreach (KeyValuePair<int, string> field in mustHaveFields)
                            {
                                // A field whose decimal read threw InvalidOperationException on
                                // this row has already been reported, so it is not read again
                                // here.
                                if (!invalidDecimalFields.Contains(field.Value))
                                {
                                    // Each case tests its own rule type per row. id, datecreated,
                                    // datemodified and state use FieldHasValue. The numeric fields
                                    // use the lower and upper bound rules, each checked on its
                                    // own.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported, while a zero id is reported only when
                                                // IsPreMigrationHealthCheck is false. For example,
                                                // id 0 in a pre-migration run gives no message;
                                                // otherwise it is an error, or a warning when state
                                                // is 2.
                                                if (reader.IsDBNull(field.Key) || reader.GetDecimalSafe(field.Key) == 0m && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isCriticalError)
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, "Field 'jcntr.id' value is empty but should have a value", "jc_cntract", "Contract", isFirstInstance);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcntr", reader, "Field 'jcntr.id' value is empty but should have a value", "jc_cntract", "Contract", isFirstInstance);
                                                    // Clearing the flag after this report means later
                                                    // findings in the pass are not marked as the first.
                                                    isFirstInstance = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate. The same test is repeated for
                                            // datemodified.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue))
                                            {
                                                // Date field
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isCriticalError)
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, "Field 'jcntr.datecreated' value is empty but should have a value", "jc_cntract", "Contract", isFirstInstance);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcntr", reader, "Field 'jcntr.datecreated' value is empty but should have a value", "jc_cntract", "Contract", isFirstInstance);
                                                    isFirstInstance = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue))
                                            {
                                                // Date field
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isCriticalError)
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, "Field 'jcntr.datemodified' value is empty but should have a value", "jc_cntract", "Contract", isFirstInstance);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcntr", reader, "Field 'jcntr.datemodified' value is empty but should have a value", "jc_cntract", "Contract", isFirstInstance);
                                                    isFirstInstance = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldHasValue))
                                            {
                                                // state is read as a 16-bit integer, and null or 0
                                                // counts as empty. A row with state 2 passes this
                                                // test but turns its other empty-field reports into
                                                // warnings.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isCriticalError)
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, "Field 'jcntr.state' value is empty but should have a value", "jc_cntract", "Contract", isFirstInstance);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jcntr", reader, "Field 'jcntr.state' value is empty but should have a value", "jc_cntract", "Contract", isFirstInstance);
                                                    isFirstInstance = false;
                                                }
                                            }
                                            break;
                                        case "jc_rate":
                                            // Lower and upper bounds are checked in separate rule
                                            // blocks, so either can be enabled alone. Because the
                                            // bounds differ, a value can fail at most one of them.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeLowerBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    // GetDecimalSafe supplies the value shown in the
                                                    // message. The comparison itself is made by
                                                    // FieldValueIsLess on the same ordinal.
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)-99m;

                                                    // Zero is skipped; it lies inside every range in
                                                    // this switch anyway. With bounds of -99 and 999, a
                                                    // rate of -150 or 1000 is logged as an error.
                                                    if (value != 0 && reader.FieldValueIsLess<decimal>(field.Key, valueToCheck))
                                                    {
                                                        // The bound appears twice, as valueToCheck and as
                                                        // the string in the message. Changing one without
                                                        // the other makes the message misreport the limit.
                                                        HealthCheckerFeedback.LogTableError("jcntr", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "jcntr.jc_rate", value, "-99"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeUpperBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)999m;

                                                    // jc_rate and jc_length report out-of-range values
                                                    // as errors using the word "allowed". The total and
                                                    // commitment fields below use warnings and the word
                                                    // "expected".
                                                    if (value != 0 && reader.FieldValueIsGreater<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcntr", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "jcntr.jc_rate", value, "999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jc_length":
                                            // jc_length has bounds -999 and 9999, so a length of
                                            // -1000 or 12000 is logged as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeLowerBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)-999m;

                                                    if (value != 0 && reader.FieldValueIsLess<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcntr", reader, String.Format("Field '{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "jcntr.jc_length", value, "-999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeUpperBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)9999m;

                                                    if (value != 0 && reader.FieldValueIsGreater<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jcntr", reader, String.Format("Field '{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "jcntr.jc_length", value, "9999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jc_ttcstbg":
                                            // The cost, write-off and commitment totals share
                                            // bounds of -99999999999 and 999999999999. The revenue
                                            // totals use -999999999999 and 9999999999999, one
                                            // digit wider on each side.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeLowerBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)-99999999999m;

                                                    if (value != 0 && reader.FieldValueIsLess<decimal>(field.Key, valueToCheck))
                                                    {
                                                        // Logged as a warning, with the bound written as
                                                        // text in the message. That text must be kept in
                                                        // step with valueToCheck.
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "jcntr.jc_ttcstbg", value, "-99999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeUpperBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)999999999999m;

                                                    if (value != 0 && reader.FieldValueIsGreater<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "jcntr.jc_ttcstbg", value, "999999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jc_ttcstrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeLowerBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)-99999999999m;

                                                    if (value != 0 && reader.FieldValueIsLess<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "jcntr.jc_ttcstrv", value, "-99999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeUpperBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)999999999999m;

                                                    if (value != 0 && reader.FieldValueIsGreater<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "jcntr.jc_ttcstrv", value, "999999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jc_ttwofbg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeLowerBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)-99999999999m;

                                                    if (value != 0 && reader.FieldValueIsLess<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "jcntr.jc_ttwofbg", value, "-99999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeUpperBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)999999999999m;

                                                    if (value != 0 && reader.FieldValueIsGreater<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "jcntr.jc_ttwofbg", value, "999999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jc_ttwofrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeLowerBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)-99999999999m;

                                                    if (value != 0 && reader.FieldValueIsLess<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "jcntr.jc_ttwofrv", value, "-99999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeUpperBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)999999999999m;

                                                    if (value != 0 && reader.FieldValueIsGreater<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "jcntr.jc_ttwofrv", value, "999999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jc_ttrevbg":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeLowerBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    // Revenue totals have the wider lower bound, so
                                                    // -500000000000 passes here but would be a warning
                                                    // in any cost or write-off total.
                                                    var valueToCheck = (decimal)-999999999999m;

                                                    if (value != 0 && reader.FieldValueIsLess<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "jcntr.jc_ttrevbg", value, "-999999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeUpperBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    // For example, 5000000000000 exceeds the cost upper
                                                    // bound of 999999999999 and is warned on there, but
                                                    // it is below 9999999999999, so a revenue total with
                                                    // that value produces nothing.
                                                    var valueToCheck = (decimal)9999999999999m;

                                                    if (value != 0 && reader.FieldValueIsGreater<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "jcntr.jc_ttrevbg", value, "9999999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jc_ttrevrv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeLowerBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)-999999999999m;

                                                    if (value != 0 && reader.FieldValueIsLess<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "jcntr.jc_ttrevrv", value, "-999999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeUpperBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)9999999999999m;

                                                    if (value != 0 && reader.FieldValueIsGreater<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "jcntr.jc_ttrevrv", value, "9999999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jc_comitval":
                                            // jc_comitval uses the same bounds as the cost and
                                            // write-off totals.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeLowerBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)-99999999999m;

                                                    if (value != 0 && reader.FieldValueIsLess<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "jcntr.jc_comitval", value, "-99999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExampleRangeUpperBoundCheckRule))
                                            {
                                                // Decimal field
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var value = reader.GetDecimalSafe(field.Key);
                                                    var valueToCheck = (decimal)999999999999m;

                                                    if (value != 0 && reader.FieldValueIsGreater<decimal>(field.Key, valueToCheck))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jcntr", reader, String.Format("Field '{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "jcntr.jc_comitval", value, "999999999999"), "jc_cntract", "Contract", isFirstInstance);
                                                        isFirstInstance = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The table reader is closed here, before the duplicate queries open their
                        // own readers on the same table.
                        reader.Close();
                        reader = null;
                    }
                    // Logged whether or not the reader opened, pairing with the LogStartTime
                    // above. Both sit inside the same test, so neither is logged when the scan was
                    // skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcntr,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueRule))
                {
                    // Both duplicate queries run under one timing entry. Each is skipped if the
                    // run was cancelled before it starts or if its key column is missing.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jcntr,Summary,Duplicates");

                    // Cancellation is checked only here, before the query. Once the query runs,
                    // every duplicate group is read.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("jc_cntract"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per jc_cntract value that occurs more than once, so
                        // three records sharing a contract give one report, not three.
                        var reader = Database.GetDataReader("SELECT jc_cntract, count(*) FROM jcntr GROUP BY jc_cntract HAVING count(*) > 1", "jcntr", "");

                        if (reader != null)
                        {
                            // Counts reported groups. The first-instance flag is true for the
                            // first group and again each time the counter wraps to zero at 100000,
                            // that is, for groups 1, 100001 and 200001.
                            int iFirstInstance = 0;
                            while (reader.Read())
                            {
                                // GetExpression takes the display text from the grouped jc_cntract
                                // column of this result row. The log call receives this grouped
                                // reader, not a table row.
                                HealthCheckerFeedback.LogTableError("jcntr", reader, "Duplicate values '" + reader.GetExpression("jc_cntract") + "' found in 'jc_cntract'. This should be unique.", "jc_cntract", "Contract", iFirstInstance == 0);
                                iFirstInstance += 1;
                                if (iFirstInstance == 100000) iFirstInstance = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    // The id duplicate check is skipped in pre-migration runs, the same condition
                    // under which zero ids were tolerated in the row pass.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Same grouping as above but on id. Its reports use id as the key field,
                        // labelled "Id".
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM jcntr GROUP BY id HAVING count(*) > 1", "jcntr", "");

                        if (reader != null)
                        {
                            int iFirstInstance = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jcntr", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iFirstInstance == 0);
                                iFirstInstance += 1;
                                if (iFirstInstance == 100000) iFirstInstance = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcntr,Summary,Duplicates");
                }

                // Check for Orphaned entries
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordRule))
                {
                    // Only jc_account is checked against a parent. The block is skipped on
                    // cancellation or when jcntr has no jc_account column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (tableFields.Contains("jc_account"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.jcntr,sname,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent table's field names are fetched so the join is built only
                            // when sname has sn_account. Otherwise the orphan query is not
                            // attempted and only the timing entries are logged.
                            var parentTableFields = Database.GetAllFieldNames("sname", "jcntr");

                            if (parentTableFields.Contains("sn_account"))
                            {
                                // The LEFT OUTER JOIN keeps every jcntr row and leaves the parent
                                // columns null where no sname row has a matching sn_account. The
                                // WHERE clause keeps only those rows and excludes empty jc_account
                                // values. For example, a jc_account of "ABC" with no sname row
                                // "ABC" is reported; an empty jc_account is not.
                                var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jcntr child LEFT OUTER JOIN sname parent on child.jc_account == parent.sn_account where IsNull(parent.sn_account) and (child.jc_account != \"\") ", "jcntr", "");

                                if (reader != null)
                                {
                                    int iFirstInstance = 0;
                                    while (reader.Read())
                                    {
                                        // ToKeyDisplayText formats the foreign-key value for the
                                        // message, and the record is keyed by jc_cntract.
                                        // First-instance handling matches the duplicate loops,
                                        // wrapping at 100000.
                                        HealthCheckerFeedback.LogTableError("jcntr", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["jc_account"].ToKeyDisplayText() + "'", "jc_cntract", "Contract", iFirstInstance == 0);
                                        iFirstInstance += 1;
                                        if (iFirstInstance == 100000) iFirstInstance = 0;
                                    }
                                    reader.Close();
                                    reader = null;
                                }
                            }
                            // Pairs with the start entry above and is logged only when the
                            // jc_account branch ran.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.jcntr,sname,Orphans");
                        }
                    // Logged whenever the orphan rule is enabled, including when cancellation or a
                    // missing jc_account column skipped the check above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jcntr,Orphans");
                }
            }
            // Closes the phase opened at the start for every outcome, including a missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
