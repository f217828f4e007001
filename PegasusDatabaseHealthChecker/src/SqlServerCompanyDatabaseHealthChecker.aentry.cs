/*
 * Checks the aentry table of a SQL Server company database and reports each finding through
 * HealthCheckerFeedback. Once the table is known to exist, it reads the column list once and
 * builds three field lists, based on which rule types are enabled and which columns are present.
 * It then streams the rows with SELECT * to find unreadable numeric values, dates before 1899,
 * empty required values and numbers out of range. Separate queries then look for duplicate id
 * values and for aentry rows whose keys have no match in nbank or atype. Cancellation is checked
 * between rows and before each later query, and each stage is timed with LogStartTime and
 * LogEndTime keys inside one LogPhaseStart and LogPhaseEnd pair.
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
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the aentry checks in a fixed order: invalid and empty values first, then
        /// duplicates, then orphans. It returns nothing, so its only output is the feedback log
        /// entries. A database without the table produces just the phase start and end.
        /// </summary>
        private void ValidateTable_aentry()
        {
            // Opens the phase for this table. LogPhaseEnd at the bottom of the method closes it
            // whether or not the table exists, so the two calls bracket everything logged in
            // between.
            HealthCheckerFeedback.LogPhaseStart("Table aentry", "aentry", "Entries");

            // Every check below needs the table. When it is absent, no query is issued and control
            // falls straight through to LogPhaseEnd.
            if (this.Database.DoesTableExist("aentry"))
            {
                // Column names are fetched once and reused for every Contains and GetArrayIndex
                // test. As a result, a check aimed at a column this table lacks is skipped instead
                // of failing when the query runs.
                string[] aentryColumns = this.Database.GetAllFieldNames("aentry");

                #region Check invalid or missing values

                // Names of numeric columns that the row loop reads as text only to see whether the
                // read fails, for example on a decimal the provider cannot convert. A column is
                // added only when the BlankNumeric rule is enabled and the column is present.
                var invalidValueFields = new List<string>();

                // Each of these lines repeats the BlankNumeric test, so that one rule controls all
                // eleven candidates. The Contains test drops any candidate column missing from
                // this table.
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("id")) invalidValueFields.Add("id");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_reclnum")) invalidValueFields.Add("ae_reclnum");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_frstat")) invalidValueFields.Add("ae_frstat");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_tostat")) invalidValueFields.Add("ae_tostat");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_statln")) invalidValueFields.Add("ae_statln");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_value")) invalidValueFields.Add("ae_value");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_recbal")) invalidValueFields.Add("ae_recbal");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_tmpstat")) invalidValueFields.Add("ae_tmpstat");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_postgrp")) invalidValueFields.Add("ae_postgrp");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_payid")) invalidValueFields.Add("ae_payid");
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankNumeric) && aentryColumns.Contains("ae_batchid")) invalidValueFields.Add("ae_batchid");

                // Date columns that are checked for very old values. Each is stored as its column
                // position plus its name: the position is used with ordinal accessors such as
                // IsDBNull and GetDateTime, and the name goes into messages.
                var checkBlankFields = new List<KeyValuePair<int, string>>();
                // GetArrayIndex gives the position within aentryColumns, which is then used as a
                // reader ordinal. This relies on the column order from GetAllFieldNames matching
                // the column order that SELECT * returns for the same table.
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankDate) && aentryColumns.Contains("datecreated")) checkBlankFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("datecreated"), "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankDate) && aentryColumns.Contains("datemodified")) checkBlankFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("datemodified"), "datemodified"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankDate) && aentryColumns.Contains("ae_recdate")) checkBlankFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_recdate"), "ae_recdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankDate) && aentryColumns.Contains("ae_lstdate")) checkBlankFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_lstdate"), "ae_lstdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankDate) && aentryColumns.Contains("sq_crdate")) checkBlankFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankDate) && aentryColumns.Contains("sq_amdate")) checkBlankFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("sq_amdate"), "sq_amdate"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.BlankDate) && aentryColumns.Contains("ae_nlpdate")) checkBlankFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_nlpdate"), "ae_nlpdate"));

                // Columns handled by the switch in the row loop, again as position and name pairs.
                // Unlike the two lists above, a column is added here on presence alone, because
                // the rule types are tested inside each switch case for every row.
                var checkUnknownFields = new List<KeyValuePair<int, string>>();
                // Several columns, such as id and the date columns, can appear here as well as in
                // an earlier list. One row can therefore produce more than one finding for the
                // same field from different checks.
                if (aentryColumns.Contains("id")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("id"), "id"));
                if (aentryColumns.Contains("datecreated")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("datecreated"), "datecreated"));
                if (aentryColumns.Contains("datemodified")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("datemodified"), "datemodified"));
                if (aentryColumns.Contains("state")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("state"), "state"));
                if (aentryColumns.Contains("ae_acnt")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_acnt"), "ae_acnt"));
                if (aentryColumns.Contains("ae_cbtype")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_cbtype"), "ae_cbtype"));
                if (aentryColumns.Contains("ae_entry")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_entry"), "ae_entry"));
                if (aentryColumns.Contains("ae_reclnum")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_reclnum"), "ae_reclnum"));
                if (aentryColumns.Contains("ae_frstat")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_frstat"), "ae_frstat"));
                if (aentryColumns.Contains("ae_tostat")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_tostat"), "ae_tostat"));
                if (aentryColumns.Contains("ae_statln")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_statln"), "ae_statln"));
                if (aentryColumns.Contains("ae_value")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_value"), "ae_value"));
                if (aentryColumns.Contains("ae_recbal")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_recbal"), "ae_recbal"));
                if (aentryColumns.Contains("ae_tmpstat")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_tmpstat"), "ae_tmpstat"));
                if (aentryColumns.Contains("ae_postgrp")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_postgrp"), "ae_postgrp"));
                if (aentryColumns.Contains("ae_payid")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_payid"), "ae_payid"));
                if (aentryColumns.Contains("ae_batchid")) checkUnknownFields.Add(new KeyValuePair<int, string>(aentryColumns.GetArrayIndex("ae_batchid"), "ae_batchid"));

                // The full table scan runs only if at least one list is non-empty.
                // checkUnknownFields is filled on column presence alone, so any aentry table that
                // has one of those columns triggers the scan.
                if (invalidValueFields.Count > 0 || checkBlankFields.Count > 0 || checkUnknownFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The summary timing key opened here is closed after the reader's using block
                    // ends. The measured time therefore covers the whole scan, including an early
                    // stop by cancellation.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.aentry,Summary,Invalid values");

                    // string.Format with no arguments returns the query text unchanged. SELECT *
                    // is needed because the checks address columns both by name and by the
                    // positions taken from aentryColumns.
                    using (var dataReaderData = this.Database.GetDataReader(string.Format("SELECT * FROM [aentry]"), "aentry"))
                    {
                        // A null reader skips the scan, but control still reaches LogEndTime, so
                        // the timing entry is closed either way.
                        if (dataReaderData != null)
                        {
                            // Counts field reads, not rows: it goes up once for each entry in
                            // invalidValueFields on each row. With all eleven fields enabled, the
                            // 100,000th read falls in row 9,091, because 11 × 9,090 = 99,990, and
                            // that row also brings the first batch message.
                            var itemCounter = 0;
                            // Passed as the last argument to the findings in this loop. It starts
                            // true, each non-date finding sets it to false, and nothing sets it
                            // back, so only the first such finding of the whole scan carries true.
                            // The date checks pass true themselves.
                            var includeRowHeader = true;
                            // Number of completed batches of 100,000 reads, used only in the
                            // progress message.
                            var batchCounter = 0;
                            var value = string.Empty;
                            // Cancellation is tested before each Read, so a cancel stops the scan
                            // between rows. The reader is still closed and disposed below, and
                            // findings already logged for earlier rows remain.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReaderData.Read())
                            {
                                // Per-row list of fields whose read failed with
                                // InvalidOperationException. The switch below skips these fields,
                                // so an unreadable value is reported once and not again as empty
                                // or out of range.
                                var invalidFields = new List<string>();

                                #region Check invalid values                                
                                foreach (var fieldCaption in invalidValueFields)
                                {
                                    // Reading the value by name and converting it to text makes
                                    // the provider produce the value. What matters is whether that
                                    // read throws; the text itself is only stored in value.
                                    try
                                    {
                                        //read the value.
                                        value = dataReaderData[fieldCaption].ToString();
                                    }
                                    catch (InvalidOperationException ex)
                                    {
                                        // The message prefix is matched as literal text. Any other
                                        // InvalidOperationException gets the generic wording,
                                        // which includes the original exception message.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        {
                                            // Logged against the current row with id as the
                                            // identifying column, so the report can point to the
                                            // record that failed to read.
                                            HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Cannot read value from 'aentry.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", fieldCaption), "id", "Unique ID", includeRowHeader);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Cannot read value from 'aentry.{0}'. Reason: {1}.", fieldCaption, ex.Message), "id", "Unique ID", includeRowHeader);
                                        }

                                        // Only this handler records the field in invalidFields. A
                                        // failure caught by the general Exception handler below
                                        // leaves the field eligible for the switch checks later in
                                        // the same row.
                                        invalidFields.Add(fieldCaption);
                                        includeRowHeader = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // General read failures are reported with the exception
                                        // message. The field is not added to invalidFields, so its
                                        // later checks in this row still run.
                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Cannot read value from 'aentry.{0}'. Reason: {1}.", fieldCaption, ex.Message), "id", "Unique ID", includeRowHeader);
                                        includeRowHeader = false;
                                    }

                                    // The counter goes up even when the read failed, so it counts
                                    // attempted reads, not successful ones.
                                    itemCounter++;
                                    // On the 100,000th read, the batch number is increased and
                                    // logged and the counter restarts. This gives one progress
                                    // message per 100,000 reads, and the first message says batch
                                    // 1.
                                    if (itemCounter == 100000)
                                    {
                                        batchCounter++;
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                        itemCounter = 0;
                                    }
                                }
                                #endregion

                                #region Date fields are very old
                                // Only fields accepted under the BlankDate rule are in this list.
                                // The test inside looks for very old dates and skips null values.
                                foreach (var dateField in checkBlankFields)
                                {
                                    // IsDBNull comes first, so GetDateTime is never called on a
                                    // null. Dates from 1899 onward pass; earlier years fall into
                                    // one of the two grades below.
                                    if (!dataReaderData.IsDBNull(dateField.Key) && dataReaderData.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        var fieldValue = dataReaderData.GetDateTime(dateField.Key);
                                        // Example: a stored year of 1700 is logged as an error,
                                        // 1850 as a warning, and 1900 is not reported. 1753 is the
                                        // earliest year the SQL Server datetime type accepts, so
                                        // earlier dates are graded as invalid rather than suspect.
                                        if (fieldValue.Year < 1753)
                                        {
                                            // These date findings pass true as the last argument
                                            // directly and leave includeRowHeader unchanged.
                                            HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", fieldValue.ToString("dd/MM/yyyy"), dateField.Value), "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            // Years 1753 to 1898 are within the datetime range, so
                                            // they are only marked as suspect with a warning.
                                            HealthCheckerFeedback.LogTableWarning("aentry", dataReaderData, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", fieldValue.ToString("dd/MM/yyyy"), dateField.Value), "id", "Unique ID", true);
                                        }
                                    }
                                }
                                #endregion

                                //Status of must match for certain rules
                                var ruleChecksActive = aentryColumns.Contains("state") && dataReaderData["state"].ToString() == "2";

                                #region Check empty values                                
                                // ruleChecksActive is true only when the table has a state column
                                // and this row's state reads as the text 2. For such rows, every
                                // empty-value finding below is logged as a warning instead of an
                                // error, while range findings stay errors. When there is no state
                                // column, the short-circuit && means the state value is never
                                // read.
                                foreach (var fieldToCheck in checkUnknownFields)
                                {
                                    // Skip fields that have already been reported on
                                    if (invalidFields.Contains(fieldToCheck.Value)) continue;

                                    // Each case tests its rule type again for every row, so a
                                    // disabled rule just makes the case fall through to break.
                                    // Every name in checkUnknownFields has a matching case here.
                                    switch (fieldToCheck.Value)
                                    {
                                        // For id, empty means null or a GetInt32Safe value of
                                        // zero.
                                        case "id":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MustContainValue))
                                            {
                                                // IsDBNull is checked first, so the typed getter is
                                                // reached only for a non-null value.
                                                if (dataReaderData.IsDBNull(fieldToCheck.Key) || dataReaderData.GetInt32Safe(fieldToCheck.Key) == 0)
                                                {
                                                    // The message text is the same in both branches;
                                                    // only the severity changes with ruleChecksActive.
                                                    if (ruleChecksActive) HealthCheckerFeedback.LogTableWarning("aentry", dataReaderData, "Field 'aentry.id' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    else		HealthCheckerFeedback.LogTableError("aentry", dataReaderData, "Field 'aentry.id' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    includeRowHeader = false;
                                                }
                                            }
                                            break;
                                        // A date counts as empty when it is null or equal to
                                        // VariantBlankDate. datemodified below uses the same test.
                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MustContainValue))
                                            {
                                                // The || short-circuits, so GetDateTime is called
                                                // only when the column is not null.
                                                if (dataReaderData.IsDBNull(fieldToCheck.Key) || dataReaderData.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (ruleChecksActive) HealthCheckerFeedback.LogTableWarning("aentry", dataReaderData, "Field 'aentry.datecreated' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    else		HealthCheckerFeedback.LogTableError("aentry", dataReaderData, "Field 'aentry.datecreated' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    includeRowHeader = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MustContainValue))
                                            {
                                                if (dataReaderData.IsDBNull(fieldToCheck.Key) || dataReaderData.GetDateTime(fieldToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (ruleChecksActive) HealthCheckerFeedback.LogTableWarning("aentry", dataReaderData, "Field 'aentry.datemodified' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    else		HealthCheckerFeedback.LogTableError("aentry", dataReaderData, "Field 'aentry.datemodified' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    includeRowHeader = false;
                                                }
                                            }
                                            break;
                                        // For state, empty means null or a GetInt16Safe value of
                                        // zero.
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MustContainValue))
                                            {
                                                if (dataReaderData.IsDBNull(fieldToCheck.Key) || dataReaderData.GetInt16Safe(fieldToCheck.Key) == 0)
                                                {
                                                    if (ruleChecksActive) HealthCheckerFeedback.LogTableWarning("aentry", dataReaderData, "Field 'aentry.state' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    else		HealthCheckerFeedback.LogTableError("aentry", dataReaderData, "Field 'aentry.state' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    includeRowHeader = false;
                                                }
                                            }
                                            break;
                                        // A text field counts as empty when it is null or when
                                        // GetStringSafe returns an empty string. ae_cbtype and
                                        // ae_entry below use the same test and the same severity
                                        // choice.
                                        case "ae_acnt":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MustContainValue))
                                            {
                                                if (dataReaderData.IsDBNull(fieldToCheck.Key) || dataReaderData.GetStringSafe(fieldToCheck.Key) == "")
                                                {
                                                    if (ruleChecksActive) HealthCheckerFeedback.LogTableWarning("aentry", dataReaderData, "Field 'aentry.ae_acnt' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    else		HealthCheckerFeedback.LogTableError("aentry", dataReaderData, "Field 'aentry.ae_acnt' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    includeRowHeader = false;
                                                }
                                            }
                                            break;
                                        case "ae_cbtype":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MustContainValue))
                                            {
                                                if (dataReaderData.IsDBNull(fieldToCheck.Key) || dataReaderData.GetStringSafe(fieldToCheck.Key) == "")
                                                {
                                                    if (ruleChecksActive) HealthCheckerFeedback.LogTableWarning("aentry", dataReaderData, "Field 'aentry.ae_cbtype' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    else		HealthCheckerFeedback.LogTableError("aentry", dataReaderData, "Field 'aentry.ae_cbtype' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    includeRowHeader = false;
                                                }
                                            }
                                            break;
                                        case "ae_entry":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.MustContainValue))
                                            {
                                                if (dataReaderData.IsDBNull(fieldToCheck.Key) || dataReaderData.GetStringSafe(fieldToCheck.Key) == "")
                                                {
                                                    if (ruleChecksActive) HealthCheckerFeedback.LogTableWarning("aentry", dataReaderData, "Field 'aentry.ae_entry' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    else		HealthCheckerFeedback.LogTableError("aentry", dataReaderData, "Field 'aentry.ae_entry' value is empty but should have a value", "id", "Unique ID", includeRowHeader);
                                                    includeRowHeader = false;
                                                }
                                            }
                                            break;
                                        // Each numeric case runs a minimum test and then a maximum
                                        // test, each behind its own rule type and null check. Zero
                                        // is exempt from both tests, and range findings are always
                                        // errors whatever ruleChecksActive is.
                                        case "ae_reclnum":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    // fieldValue is used for the zero test and in the
                                                    // message. The comparison itself is left to
                                                    // FieldValueIsLess, which gets the reader and the
                                                    // ordinal.
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var minValue = -99999m;
                                                    // Example: an ae_reclnum of -100000 lies below the
                                                    // -99999 minimum and is reported. A value of 0 is
                                                    // stopped by the first test before FieldValueIsLess
                                                    // is called.
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_reclnum' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            // The value is read again here because the minimum
                                            // block's variable is scoped to that block, and the
                                            // two rules can be enabled separately.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 999999m;
                                                    // Example: 1000000 is above the 999999 maximum and
                                                    // is reported.
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_reclnum' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ae_frstat and ae_tostat share the bounds -9999999 to
                                        // 99999999.
                                        case "ae_frstat":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var minValue = -9999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_frstat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 99999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_frstat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ae_tostat":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var minValue = -9999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_tostat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 99999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_tostat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ae_statln and ae_tmpstat use the same -99999 to 999999
                                        // bounds as ae_reclnum.
                                        case "ae_statln":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var minValue = -99999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_statln' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_statln' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ae_value allows -99999999999 to 999999999999; ae_payid
                                        // and ae_batchid below use the same pair of bounds.
                                        case "ae_value":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    // Example: -100000000000 lies below this minimum and
                                                    // is reported.
                                                    var minValue = -99999999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_value' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 999999999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_value' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ae_recbal has the widest bounds in this table,
                                        // -999999999999 to 9999999999999.
                                        case "ae_recbal":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var minValue = -999999999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_recbal' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 9999999999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_recbal' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ae_tmpstat":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var minValue = -99999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_tmpstat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_tmpstat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ae_postgrp has the narrowest numeric bounds, -9999 to
                                        // 99999; a value of 100000, for example, is reported as
                                        // above the maximum.
                                        case "ae_postgrp":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var minValue = -9999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_postgrp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 99999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_postgrp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ae_payid":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var minValue = -99999999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_payid' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 999999999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_payid' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // This is the last case. The switch then ends and the loop
                                        // moves on to the next field, or to the next row once all
                                        // fields are done.
                                        case "ae_batchid":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMinLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var minValue = -99999999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsLess(fieldToCheck.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_batchid' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.NumericMaxLimit))
                                            {
                                                if (!dataReaderData.IsDBNull(fieldToCheck.Key))
                                                {
                                                    var fieldValue = dataReaderData.GetDecimalSafe(fieldToCheck.Key);
                                                    var maxValue = 999999999999m;
                                                    if (fieldValue != 0 && dataReaderData.FieldValueIsGreater(fieldToCheck.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderData, string.Format("Field 'aentry.ae_batchid' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "Unique ID", includeRowHeader);
                                                        includeRowHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                                #endregion
                            }

                            // Close is called explicitly before the using block disposes the
                            // reader. It runs whether the loop ended because the rows ran out or
                            // because of cancellation.
                            dataReaderData.Close();
                        }
                    }

                    // Reached whether the reader was null, fully read or stopped by cancellation.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,Summary,Invalid values");
                }
                #endregion

                #region Check duplicates
                // Duplicate detection does not depend on the value scan and needs only the
                // CheckDuplicates rule. Its timing entry is opened and closed even when
                // cancellation or a missing id column stops the query from running.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.aentry,Summary,Duplicates");

                    // Cancellation is tested once here, not per row. The duplicate report is
                    // therefore either skipped completely or read to the end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && aentryColumns.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The server does the grouping, so each result row is one id value that
                        // occurs more than once, together with its count, not each duplicated
                        // record. Example: three rows with id 5 give one result row holding 5 and
                        // 3.
                        using (var dataReaderDuplicates = this.Database.GetDataReader("SELECT [id], count(*) FROM [aentry] GROUP BY [id] HAVING count(*) > 1", "aentry"))
                        {
                            if (dataReaderDuplicates != null)
                            {
                                // batchCounter here decides the last argument to LogTableError: it
                                // is true for the first result and again after every 100,000
                                // results.
                                var batchCounter = 0;
                                while (dataReaderDuplicates.Read())
                                {
                                    // The reader passed here holds only id and the unnamed count
                                    // column, unlike the SELECT * readers used for the other
                                    // findings.
                                    HealthCheckerFeedback.LogTableError("aentry", dataReaderDuplicates, "Duplicate values '" + dataReaderDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (batchCounter == 0));

                                    batchCounter++;
                                    // Example: results 1, 100001 and 200001 are logged with true,
                                    // because the counter goes back to 0 after the 100,000th
                                    // increment.
                                    if (batchCounter == 100000) batchCounter = 0;
                                }

                                dataReaderDuplicates.Close();
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,Summary,Duplicates");
                }
                #endregion

                #region Check orphaned records
                // The two orphan checks below are independent. Each has its own column conditions,
                // cancellation test and timing key, and either one can run without the other.
                if (this.DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
                {
                    // Both child columns must exist because the join matches on the pair ae_acnt
                    // and ae_cntr. ae_cntr is in none of the earlier lists, so this is the only
                    // check that uses it.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && aentryColumns.Contains("ae_acnt") && aentryColumns.Contains("ae_cntr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.aentry,nbank,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's columns are fetched so that the query runs only when nbank
                        // exposes both key columns. If it does not, the timing entry is still
                        // closed below.
                        var parentTableColumns = this.Database.GetAllFieldNames("nbank", "aentry");

                        if (parentTableColumns.Contains("nk_acnt") && parentTableColumns.Contains("nk_cntr"))
                        {
                            // The left join keeps every aentry row, and the null test on
                            // parent.nk_acnt keeps only rows with no matching nbank pair. Rows
                            // whose ae_acnt and ae_cntr are both empty strings are left out.
                            // Example: ae_acnt 'A' with ae_cntr '' and no such pair in nbank is
                            // reported; '' with '' is not.
                            using (var dataReaderOrphans = this.Database.GetDataReader("SELECT child.* FROM [aentry] child LEFT OUTER JOIN [nbank] parent on child.[ae_acnt] = parent.[nk_acnt] and child.[ae_cntr] = parent.[nk_cntr] where parent.[nk_acnt] is null and (child.[ae_acnt] <> '' or child.[ae_cntr] <> '') ", "aentry"))
                            {
                                if (dataReaderOrphans != null)
                                {
                                    var batchCounter = 0;
                                    while (dataReaderOrphans.Read())
                                    {
                                        // The foreign key in the message is both parts joined by a
                                        // pipe, each formatted through ToKeyDisplayText.
                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderOrphans, "Referential integrity issue. No matching record can be found in 'nbank' for foreign key '" + dataReaderOrphans["ae_acnt"].ToKeyDisplayText() + "|" + dataReaderOrphans["ae_cntr"].ToKeyDisplayText() + "'", "id", "Unique ID", (batchCounter == 0));

                                        batchCounter++;
                                        if (batchCounter == 100000) batchCounter = 0;
                                    }

                                    dataReaderOrphans.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,nbank,Orphans");
                    }

                    // Runs separately from the nbank check; a cancel during the nbank query stops
                    // this one from starting.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && aentryColumns.Contains("ae_cbtype"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.aentry,atype,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Same pattern as the nbank check: the query runs only if atype exposes
                        // ay_cbtype.
                        var parentTableColumns = this.Database.GetAllFieldNames("atype", "aentry");

                        if (parentTableColumns.Contains("ay_cbtype"))
                        {
                            // Single-column form of the join above: it returns aentry rows with a
                            // non-empty ae_cbtype that has no matching ay_cbtype in atype. An
                            // empty ae_cbtype is never counted as an orphan here, though the
                            // switch above can already report it as empty.
                            using (var dataReaderOrphans = this.Database.GetDataReader("SELECT child.* FROM [aentry] child LEFT OUTER JOIN [atype] parent on child.[ae_cbtype] = parent.[ay_cbtype] where parent.[ay_cbtype] is null and (child.[ae_cbtype] <> '') ", "aentry"))
                            {
                                if (dataReaderOrphans != null)
                                {
                                    var batchCounter = 0;
                                    while (dataReaderOrphans.Read())
                                    {
                                        // Same counter pattern as the duplicate check, with a new
                                        // count for this query.
                                        HealthCheckerFeedback.LogTableError("aentry", dataReaderOrphans, "Referential integrity issue. No matching record can be found in 'atype' for foreign key '" + dataReaderOrphans["ae_cbtype"].ToKeyDisplayText() + "'", "id", "Unique ID", (batchCounter == 0));

                                        batchCounter++;
                                        if (batchCounter == 100000) batchCounter = 0;
                                    }

                                    dataReaderOrphans.Close();
                                }
                            }
                        }
                        // Closes this check's own timing key whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,atype,Orphans");
                    }

                    // Logged once after both orphan checks whenever ReferentialIntegrity is
                    // enabled, even if neither query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.aentry,Orphans");
                }
                #endregion
            }

            // Closes the phase opened at the top and runs whether or not aentry exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
