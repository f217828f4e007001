/*
 * Reads the atran table row by row and reports bad values, then runs separate SQL queries for
 * repeated id values and for rows whose keys have no match in aentry, atype or apname. Field lists
 * are built first from the column names the database reports, so each check runs only for columns
 * that exist and for rules that DoCheckRule enables. During the row pass, the integer keys in
 * those lists are used as reader ordinals, while some reads go by column name. Each issue goes to
 * HealthCheckerFeedback as an error or a warning along with the current record, and timing and
 * phase messages bracket each stage. Cancellation is tested before each row of the main pass and
 * before each later query starts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using System.Data.SqlClient;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the atran checks in a fixed order: per-row value checks, then duplicates, then
        /// orphans. LogPhaseStart here and LogPhaseEnd at the very end are paired on every path,
        /// including when the table is absent.
        /// </summary>
        void ValidateTable_atran()
        {
            // Opens the phase for this table. The LogPhaseEnd call at the bottom of the method
            // closes it whether or not any check ran.
            HealthCheckerFeedback.LogPhaseStart("Table atran", "atran", "Transactions Lines");

            // When the table is missing, no further query is made and no issue is reported;
            // control drops straight to LogPhaseEnd.
            if (Database.DoesTableExist("atran"))
            {
                #region get all table schema field names
                // get the entire table schema details
                string[] queryFields = Database.GetAllFieldNames("atran");
                #endregion
                #region build field collection to check for mandatory fields with empty values
                // Holds the names of columns whose raw value is read once per row only to see
                // whether the provider can convert it. A column that throws
                // InvalidOperationException there is left out of the later per-field checks for
                // that row. Only names present in queryFields are added, so an absent column is
                // skipped here rather than failing a lookup by name inside the loop.
                List<string> checkFieldsForEmptyDataFields = new List<string>();
                // When this rule is off, the list stays empty, the probe loop below does nothing,
                // the batch counter never advances, and no field is ever put on the skip list.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForMandatoryWithoutDefaultValue))
                {
                    // Each add is guarded by Contains, because indexing the reader by a name it
                    // does not have would throw inside the row loop.
                    if (queryFields.Contains("id"))
                        checkFieldsForEmptyDataFields.Add("id");
                    if (queryFields.Contains("at_type"))
                        checkFieldsForEmptyDataFields.Add("at_type");
                    if (queryFields.Contains("at_value"))
                        checkFieldsForEmptyDataFields.Add("at_value");
                    if (queryFields.Contains("at_disc"))
                        checkFieldsForEmptyDataFields.Add("at_disc");
                    if (queryFields.Contains("at_fcexch"))
                        checkFieldsForEmptyDataFields.Add("at_fcexch");
                    if (queryFields.Contains("at_fcdec"))
                        checkFieldsForEmptyDataFields.Add("at_fcdec");
                    if (queryFields.Contains("at_payslp"))
                        checkFieldsForEmptyDataFields.Add("at_payslp");
                    if (queryFields.Contains("at_postgrp"))
                        checkFieldsForEmptyDataFields.Add("at_postgrp");
                }
                #endregion
                #region build field collection to check for mandatory date fields (have value blank as a date value)
                // Holds pairs of a column position in queryFields and a column name, for date
                // columns whose year is tested against 1899 and 1753 in the row loop. The position
                // is later passed straight to the reader as an ordinal, so it only works while
                // GetAllFieldNames returns names in the same column order that SELECT * produces.
                List<KeyValuePair<int, String>> checkFieldsForEmptyDate = new List<KeyValuePair<int, String>>();
                // This rule is gated separately from the mandatory-value rule, so either list can
                // be empty while the other is filled.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForMandatoryDateDefaultToBlankValue))
                {
                    // GetArrayIndex supplies the name's position in queryFields, and that number
                    // becomes the Key used with IsDBNull and GetDateTime below.
                    if (queryFields.Contains("datecreated"))
                        checkFieldsForEmptyDate.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("datecreated"), "datecreated"));
                    if (queryFields.Contains("datemodified"))
                        checkFieldsForEmptyDate.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("datemodified"), "datemodified"));
                    if (queryFields.Contains("at_pstdate"))
                        checkFieldsForEmptyDate.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_pstdate"), "at_pstdate"));
                    if (queryFields.Contains("at_sysdate"))
                        checkFieldsForEmptyDate.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_sysdate"), "at_sysdate"));
                    if (queryFields.Contains("at_ccddate"))
                        checkFieldsForEmptyDate.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_ccddate"), "at_ccddate"));
                    if (queryFields.Contains("at_ecbpayd"))
                        checkFieldsForEmptyDate.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_ecbpayd"), "at_ecbpayd"));
                }
                #endregion
                #region build complete field collection to use for data selection and error reporting
                // Lists every column that gets per-field rules in the switch below. The list is
                // built regardless of rule settings; each case then asks DoCheckRule itself. The
                // order of the additions sets the order in which one row's issues are reported.
                List<KeyValuePair<int, String>> dataFields = new List<KeyValuePair<int, String>>();
                if (queryFields.Contains("id"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("id"), "id"));
                if (queryFields.Contains("datecreated"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("datecreated"), "datecreated"));
                if (queryFields.Contains("datemodified"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("datemodified"), "datemodified"));
                if (queryFields.Contains("state"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("state"), "state"));
                if (queryFields.Contains("at_acnt"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_acnt"), "at_acnt"));
                if (queryFields.Contains("at_cbtype"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_cbtype"), "at_cbtype"));
                if (queryFields.Contains("at_entry"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_entry"), "at_entry"));
                if (queryFields.Contains("at_type"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_type"), "at_type"));
                if (queryFields.Contains("at_value"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_value"), "at_value"));
                if (queryFields.Contains("at_disc"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_disc"), "at_disc"));
                if (queryFields.Contains("at_fcexch"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_fcexch"), "at_fcexch"));
                if (queryFields.Contains("at_fcdec"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_fcdec"), "at_fcdec"));
                if (queryFields.Contains("at_sort"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_sort"), "at_sort"));
                if (queryFields.Contains("at_payslp"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_payslp"), "at_payslp"));
                if (queryFields.Contains("at_postgrp"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_postgrp"), "at_postgrp"));
                // at_bic and at_iban have only pattern rules, so their entries do nothing unless
                // CheckIfRecordValueDoesNotConformToExpectedPattern is enabled.
                if (queryFields.Contains("at_bic"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_bic"), "at_bic"));
                if (queryFields.Contains("at_iban"))
                    dataFields.Add(new KeyValuePair<int, string>(queryFields.GetArrayIndex("at_iban"), "at_iban"));
                #endregion

                // dataFields gains an entry for any listed column that exists, so this test is
                // true whenever atran has at least one of those columns. Only a table with none of
                // them skips the full read and its timing entry.
                if (checkFieldsForEmptyDataFields.Count > 0 || checkFieldsForEmptyDate.Count > 0 || dataFields.Count > 0)
                {
                    // The phase message and the timing key below both cover the whole row pass,
                    // including the probe, date and switch checks.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string must match the one given to LogEndTime after the pass, so the
                    // two calls bracket the same span.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.atran,Summary,Invalid values");
                    // Reads every column of every row in one forward-only pass. Using SELECT * is
                    // what lets the ordinals taken from GetAllFieldNames line up with reader
                    // positions. A null reader skips the pass, but LogEndTime still runs.
                    SqlDataReader queriedDataRecords = Database.GetDataReader("SELECT * FROM [atran]", "atran");                    
                    if (queriedDataRecords != null)
                    {
                        #region read all the data
                        // Counts field reads in the probe loop, not rows. It wraps to zero at
                        // 100000, and each wrap raises batchCount by one.
                        int rcount = 0;
                        // Passed to each feedback call in the probe and switch checks and set to
                        // false after the first issue is logged, so only the first of those
                        // reports in this pass carries true. The date checks pass true on every
                        // call and leave this flag unchanged.
                        bool firstTimeReportHeaderRequired = true;
                        // Counts completed blocks of 100000 probe reads and is used only in the
                        // progress message.
                        int batchCount = 0;
                        // Holds the string form of the last probed value. Only whether the
                        // conversion throws affects the outcome.
                        string currentFieldValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect
                        // between rows, and the reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && queriedDataRecords.Read())
                        {
                            #region Check for empty values (discrete data fields)
                            // This list is rebuilt for every row, so a failed read only suppresses
                            // that field's checks on the row where the failure happened.
                            List<string> checkForMandatoryDataToSkipChecks = new List<string>();
                            foreach (string cefdf in checkFieldsForEmptyDataFields)
                            {
                                try
                                {
                                    // Indexing by name and calling ToString forces the provider to
                                    // produce the value. This is where a decimal too large for
                                    // .NET surfaces as an InvalidOperationException.
                                    currentFieldValue = queriedDataRecords[cefdf].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal-conversion message is matched by
                                    // prefix and replaced with a plainer explanation. Any other
                                    // InvalidOperationException keeps its own text in the report.
                                    if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, "Cannot read value from 'atran." + cefdf + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstTimeReportHeaderRequired);
                                    else
                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, "Cannot read value from 'atran." + cefdf + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstTimeReportHeaderRequired);
                                    // Only this catch branch adds the field to the skip list, so
                                    // the switch below will not read a value that is already known
                                    // to fail conversion.
                                    checkForMandatoryDataToSkipChecks.Add(cefdf);
                                    // Cleared so that every later report in this pass passes
                                    // false.
                                    firstTimeReportHeaderRequired = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged, but the field is not added
                                    // to the skip list, so its rules in the switch still run for
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, "Cannot read value from 'atran." + cefdf + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstTimeReportHeaderRequired);
                                    firstTimeReportHeaderRequired = false;
                                }

                                #region batch loop counter
                                // With all eight probe columns present, 100000 reads are reached
                                // every 12,500 rows, so batch messages appear after rows 12,500,
                                // 25,000 and so on. With three columns, a batch takes about 33,334
                                // rows.
                                rcount++;
                                if (rcount == 100000)
                                {
                                    batchCount++;
                                    // batchCount is 1 on the first message, so the text gives the
                                    // number of completed batches rather than a row count.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    rcount = 0;
                                }
                                #endregion
                            }
                            #endregion
                            #region Check for empty values (date data fields)
                            // Each entry's Key is the reader ordinal. NULL dates are passed over
                            // here; the empty-value rules in the switch deal with them for
                            // datecreated and datemodified.
                            foreach (KeyValuePair<int, String> cefd in checkFieldsForEmptyDate)
                            {
                                if (!queriedDataRecords.IsDBNull(cefd.Key))
                                {
                                    // Dates from 1899 onward pass without comment. For example,
                                    // year 1752 gives an error, 1800 gives a warning, and 1899 or
                                    // later gives nothing.
                                    if (queriedDataRecords.GetDateTime(cefd.Key).Year < 1899)
                                    {
                                        // The value is read again for the messages, and both
                                        // messages use the fixed dd/MM/yyyy format.
                                        DateTime tempDateVariable = queriedDataRecords.GetDateTime(cefd.Key);
                                        // Anything before 1753 is logged as an error. Years 1753
                                        // to 1898 are logged only as a suspect-date warning.
                                        if (tempDateVariable.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, "Invalid date '" + tempDateVariable.ToString("dd/MM/yyyy") + "' in field '" + cefd.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, "Suspect date '" + tempDateVariable.ToString("dd/MM/yyyy") + "' in field '" + cefd.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            #endregion

                            #region for reporting errors in data records of select locked state
                            // A row whose state column reads as the string 2 has its empty-value
                            // findings downgraded to warnings. Range rules still log errors, and
                            // pattern rules are warnings anyway. The name lookup happens only when
                            // queryFields contains state, so a table without that column never
                            // indexes a missing name.
                            bool reportToWarningNotError = (queryFields.Contains("state") && queriedDataRecords["state"].ToString() == "2");
                            #endregion

                            #region Check for invalid values
                            // Each case reads its column through the ordinal in Key, and the
                            // switch on the name picks the rules. A name in dataFields with no
                            // matching case would be passed over.
                            foreach (KeyValuePair<int, string> QueryRecordKeyValuePair in dataFields)
                            {
                                // Fields whose probe threw InvalidOperationException are skipped
                                // here, which avoids a second failing read of the same value on
                                // this row.
                                if (!checkForMandatoryDataToSkipChecks.Contains(QueryRecordKeyValuePair.Value))
                                {
                                    switch (QueryRecordKeyValuePair.Value)
                                    {
                                        #region id checks
                                        case @"id":
                                            // Every empty-value case is gated by the same rule,
                                            // CheckIfRecordValueIsEmptyButShouldHaveData.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueIsEmptyButShouldHaveData))
                                            {
                                                // && binds tighter than ||, so a NULL id is always
                                                // reported, while a zero id is reported only outside
                                                // a pre-migration check. For example, a NULL id with
                                                // IsPreMigrationHealthCheck true is still reported,
                                                // and an id of 0 in the same run is not.
                                                if (queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key) || queriedDataRecords.GetInt32Safe(QueryRecordKeyValuePair.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // reportToWarningNotError only switches the
                                                    // severity; the message text is the same either way.
                                                    if (reportToWarningNotError)
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran.id' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, @"Field 'atran.id' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    firstTimeReportHeaderRequired = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datecreated checks
                                        case @"datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueIsEmptyButShouldHaveData))
                                            {
                                                // Either NULL or a value equal to VariantBlankDate
                                                // counts as empty. The equality test is exact, so a
                                                // date that differs from VariantBlankDate only by
                                                // its time part is not treated as empty.
                                                if (queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key) || queriedDataRecords.GetDateTime(QueryRecordKeyValuePair.Key) == VariantBlankDate)
                                                {
                                                    if (reportToWarningNotError)
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran.datecreated' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, @"Field 'atran.datecreated' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    firstTimeReportHeaderRequired = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datemodified checks
                                        case @"datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueIsEmptyButShouldHaveData))
                                            {
                                                // Uses the same rule as datecreated: NULL or exactly
                                                // VariantBlankDate counts as empty.
                                                if (queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key) || queriedDataRecords.GetDateTime(QueryRecordKeyValuePair.Key) == VariantBlankDate)
                                                {
                                                    if (reportToWarningNotError)
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran.datemodified' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, @"Field 'atran.datemodified' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    firstTimeReportHeaderRequired = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region state checks
                                        case @"state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueIsEmptyButShouldHaveData))
                                            {
                                                // state is read as a 16-bit integer, and zero counts
                                                // as empty alongside NULL. The downgrade decision
                                                // above compares the string 2 instead, so a state of
                                                // 0 is always reported at full error severity.
                                                if (queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key) || queriedDataRecords.GetInt16Safe(QueryRecordKeyValuePair.Key) == 0)
                                                {
                                                    if (reportToWarningNotError)
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran.state' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, @"Field 'atran.state' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    firstTimeReportHeaderRequired = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_acnt checks
                                        case @"at_acnt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueIsEmptyButShouldHaveData))
                                            {
                                                // For text keys, NULL or exactly the empty string
                                                // counts as empty.
                                                if (queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key) || queriedDataRecords.GetStringSafe(QueryRecordKeyValuePair.Key) == "")
                                                {
                                                    if (reportToWarningNotError)
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran.at_acnt' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, @"Field 'atran.at_acnt' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    firstTimeReportHeaderRequired = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_cbtype checks
                                        case @"at_cbtype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueIsEmptyButShouldHaveData))
                                            {
                                                // Uses the same empty-text rule as at_acnt.
                                                if (queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key) || queriedDataRecords.GetStringSafe(QueryRecordKeyValuePair.Key) == "")
                                                {
                                                    if (reportToWarningNotError)
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran.at_cbtype' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, @"Field 'atran.at_cbtype' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    firstTimeReportHeaderRequired = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_entry checks
                                        case @"at_entry":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueIsEmptyButShouldHaveData))
                                            {
                                                // Uses the same empty-text rule as at_acnt. at_entry
                                                // is also one of the four keys joined to aentry in
                                                // the orphan check further down.
                                                if (queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key) || queriedDataRecords.GetStringSafe(QueryRecordKeyValuePair.Key) == "")
                                                {
                                                    if (reportToWarningNotError)
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran.at_entry' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, @"Field 'atran.at_entry' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    firstTimeReportHeaderRequired = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_type checks
                                        // at_type gets four independent rules, each behind its own
                                        // DoCheckRule, so one value can produce several reports on
                                        // the same row.
                                        case @"at_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnexpectedValuesInEnumeratedTypes))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    // Only the whole codes 1 to 8 are accepted. For
                                                    // example, 9 gives this warning. 0 also gives it,
                                                    // and the empty-value rule below then reports 0 a
                                                    // second time.
                                                    if (fieldDataValue != 1 && fieldDataValue != 2 && fieldDataValue != 3 && fieldDataValue != 4 && fieldDataValue != 5 && fieldDataValue != 6 && fieldDataValue != 7 && fieldDataValue != 8)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Unrecognized code '" + fieldDataValue.ToKeyDisplayText() + @"' in field 'atran." + QueryRecordKeyValuePair.Value + @"'. Recognized codes are '1, 2, 3, 4, 5, 6, 7, 8'", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsLessThanMinimumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    // Sets the minimum bound at 0. Because of the
                                                    // fieldDataValue != 0 guard, zero itself never
                                                    // reaches the comparison and is left to the
                                                    // empty-value rule.
                                                    decimal tableValue = 0;
                                                    // FieldValueIsLess is given the column ordinal and
                                                    // the bound, not the decimal already read. That
                                                    // decimal is used only in the message.
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsLess<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_type' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsGreaterThanMaximumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    // The maximum bound of 9 sits one above the highest
                                                    // recognised code. For example, 10 fails both this
                                                    // rule and the code rule above.
                                                    decimal tableValue = 9;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsGreater<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_type' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueIsEmptyButShouldHaveData))
                                            {
                                                // Treats zero as empty, which makes a zero at_type
                                                // one of the cases reported here, with severity set
                                                // by reportToWarningNotError.
                                                if (queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key) || queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key) == 0)
                                                {
                                                    if (reportToWarningNotError)
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran.at_type' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, @"Field 'atran.at_type' value is empty but should have a value", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                    firstTimeReportHeaderRequired = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_value checks
                                        // at_value has range rules only. NULL and zero are never
                                        // range-tested, and there is no empty-value rule for it in
                                        // this switch, although the probe loop still reads it.
                                        case @"at_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsLessThanMinimumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    // The bounds are -99999999999 and 999999999999, so
                                                    // the lower limit has one digit fewer than the
                                                    // upper. For example, -100000000000 is logged as
                                                    // below the minimum.
                                                    decimal tableValue = -99999999999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsLess<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_value' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsGreaterThanMaximumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    decimal tableValue = 999999999999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsGreater<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_value' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_disc checks
                                        // Uses the same bounds and the same error severity as
                                        // at_value.
                                        case @"at_disc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsLessThanMinimumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    // Zero skips the comparison here too, so an at_disc
                                                    // of zero is never reported by this switch.
                                                    decimal tableValue = -99999999999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsLess<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_disc' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsGreaterThanMaximumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    decimal tableValue = 999999999999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsGreater<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_disc' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_fcexch checks
                                        // Unlike the other numeric fields, out-of-range at_fcexch
                                        // values are logged as warnings with "expected" rather
                                        // than "allowed" wording.
                                        case @"at_fcexch":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsLessThanMinimumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    // The bounds are -9999999999 and 99999999999, each
                                                    // one digit shorter than the at_value limits.
                                                    decimal tableValue = -9999999999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsLess<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, string.Format(@"Field 'atran.at_fcexch' value '{0}' is less than the expected minimum value '{1}' for this field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsGreaterThanMaximumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    decimal tableValue = 99999999999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsGreater<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, string.Format(@"Field 'atran.at_fcexch' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_fcdec checks
                                        // at_fcdec must lie between 0 and 9. Zero skips both
                                        // comparisons through the != 0 guard. For example, 12 is
                                        // logged as greater than 9, and -1 as less than 0.
                                        case @"at_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsLessThanMinimumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    decimal tableValue = 0;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsLess<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsGreaterThanMaximumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    decimal tableValue = 9;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsGreater<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_fcdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_sort checks
                                        // at_sort is checked only for the shape of its text. A
                                        // NULL or empty value is never reported.
                                        case @"at_sort":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueDoesNotConformToExpectedPattern))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    string fieldDataValue = queriedDataRecords.GetStringSafe(QueryRecordKeyValuePair.Key);
                                                    // The pattern has no anchors, so a match anywhere in
                                                    // the value is enough. It accepts two digits, a
                                                    // dash, two digits, a dash and two digits; the same
                                                    // shape made of spaces; or a dash, two spaces and a
                                                    // dash. For example, 12-34-56 passes, 123456 gives a
                                                    // warning, and x12-34-56x passes because the digit
                                                    // group appears inside it.
                                                    if (!string.IsNullOrEmpty(fieldDataValue) && !System.Text.RegularExpressions.Regex.IsMatch(fieldDataValue, @"[0-9]{2}-[0-9]{2}-[0-9]{2}|[ ]{2}-[ ]{2}-[ ]{2}|-[ ]{2}-"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran." + QueryRecordKeyValuePair.Value + "' value '" + fieldDataValue + "' does not match the expected pattern for this field", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_payslp checks
                                        // The at_payslp bounds are -99999 and 999999, with errors
                                        // on either side. For example, 1000000 is logged as over
                                        // the maximum.
                                        case @"at_payslp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsLessThanMinimumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    decimal tableValue = -99999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsLess<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_payslp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsGreaterThanMaximumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    decimal tableValue = 999999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsGreater<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_payslp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_postgrp checks
                                        // The at_postgrp bounds are -9999 and 99999. For example,
                                        // -10000 is logged as below the minimum, and 100000 as
                                        // above the maximum.
                                        case @"at_postgrp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsLessThanMinimumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    decimal tableValue = -9999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsLess<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_postgrp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNumberIsGreaterThanMaximumNumberAllowed))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    decimal fieldDataValue = queriedDataRecords.GetDecimalSafe(QueryRecordKeyValuePair.Key);
                                                    decimal tableValue = 99999;
                                                    if (fieldDataValue != 0 && queriedDataRecords.FieldValueIsGreater<decimal>(QueryRecordKeyValuePair.Key, tableValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("atran", queriedDataRecords, string.Format(@"Field 'atran.at_postgrp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldDataValue, tableValue), "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_bic checks
                                        // at_bic and at_iban are checked only for text shape. A
                                        // NULL or empty value passes, and a mismatch is logged as
                                        // a warning whatever the row state.
                                        case @"at_bic":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueDoesNotConformToExpectedPattern))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    string fieldDataValue = queriedDataRecords.GetStringSafe(QueryRecordKeyValuePair.Key);
                                                    // The anchored pattern needs six capital letters,
                                                    // one of A–Z or 2–9, and one of A–N, P–Z or 0–9 (no
                                                    // letter O). An optional block of three capitals or
                                                    // digits may follow, then any number of trailing
                                                    // spaces. For example, AAAAAA22 passes, aaaaaa22
                                                    // fails because only capitals are allowed, and
                                                    // AAAAAA2O fails on the final O.
                                                    if (!string.IsNullOrEmpty(fieldDataValue) && !System.Text.RegularExpressions.Regex.IsMatch(fieldDataValue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran." + QueryRecordKeyValuePair.Value + "' value '" + fieldDataValue + "' does not match the expected pattern for this field", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region at_iban checks
                                        case @"at_iban":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckIfRecordValueDoesNotConformToExpectedPattern))
                                            {
                                                if (!queriedDataRecords.IsDBNull(QueryRecordKeyValuePair.Key))
                                                {
                                                    string fieldDataValue = queriedDataRecords.GetStringSafe(QueryRecordKeyValuePair.Key);
                                                    // The anchored pattern needs two capitals, two
                                                    // digits, then 1 to 30 letters or digits of either
                                                    // case, then optional trailing spaces. For example,
                                                    // AB12C is the shortest value that passes, ab12C
                                                    // fails on the lower-case prefix, and a value with
                                                    // an embedded space fails.
                                                    if (!string.IsNullOrEmpty(fieldDataValue) && !System.Text.RegularExpressions.Regex.IsMatch(fieldDataValue, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("atran", queriedDataRecords, @"Field 'atran." + QueryRecordKeyValuePair.Value + "' value '" + fieldDataValue + "' does not match the expected pattern for this field", "id", "Unique ID", firstTimeReportHeaderRequired);
                                                        firstTimeReportHeaderRequired = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                    }
                                }
                            }
                            #endregion
                        }
                        // The reader is closed here, after the loop ends normally or through
                        // cancellation, so it is finished before the duplicate and orphan queries
                        // open their own readers.
                        queriedDataRecords.Close();
                        queriedDataRecords = null;
                        #endregion
                    }
                    // This runs even when the reader was null, so the timing entry opened before
                    // the pass is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.atran,Summary,Invalid values");
                }

                #region check for duplicate records
                // The duplicate search is done in SQL rather than by tracking id values in memory
                // during the row pass.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateDataRecords))
                {
                    // Timing starts before the cancel and pre-migration test, so a skipped search
                    // still records a start and end entry.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.atran,Summary,Duplicates");
                    // The search is skipped on cancel, during a pre-migration check, or when there
                    // is no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && queryFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one result row per id value that occurs more than once. For
                        // example, a value stored three times is reported once.
                        SqlDataReader querydataRecords = Database.GetDataReader("SELECT [id], count(*) FROM [atran] GROUP BY [id] HAVING count(*) > 1", "atran");
                        if (querydataRecords != null)
                        {
                            int rcount = 0;
                            // There is no cancellation test inside this loop; once started, it
                            // reads every duplicate group.
                            while ( querydataRecords.Read())
                            {
                                #region create error string to pass in
                                // rcount == 0 is true on the first row and again after each reset,
                                // which sets the flag passed to the feedback call.
                                HealthCheckerFeedback.LogTableError("atran", querydataRecords, @"Duplicate values '" + querydataRecords.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", rcount == 0);
                                #endregion
                                rcount++;
                                // rcount only drives the flag above. Resetting at 100000 means row
                                // 100001, row 200001 and so on pass true again.
                                if (rcount == 100000)
                                    rcount = 0;
                            }

                            // Closed before the orphan queries run.
                            querydataRecords.Close();
                            querydataRecords = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.atran,Summary,Duplicates");
                }
                #endregion
                #region check for orphaned records
                // Three independent orphan checks follow. Each needs its own child and parent
                // columns and has its own timing entry.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedDataRecords))
                {
                    // All four key columns must exist on atran. Cancellation is tested again
                    // before each of the three queries.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && queryFields.Contains("at_acnt") && queryFields.Contains("at_cntr") && queryFields.Contains("at_cbtype") && queryFields.Contains("at_entry"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.atran,aentry,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Parent column names are fetched so that the join is built only when
                        // every referenced parent column exists.
                        string[] parentFields = Database.GetAllFieldNames("aentry", "atran");

                        // If any parent column is missing, no query runs and nothing is reported,
                        // but the timing entry for this check still closes.
                        if (parentFields.Contains("ae_acnt") && parentFields.Contains("ae_cntr") && parentFields.Contains("ae_cbtype") && parentFields.Contains("ae_entry"))
                        {
                            // A LEFT OUTER JOIN filtered on parent.ae_acnt IS NULL keeps only
                            // atran rows with no aentry row matching all four keys. Rows whose
                            // four keys are all empty strings are left out, and NULL keys never
                            // satisfy <> ''. For example, a row with a blank at_acnt but a set
                            // at_entry and no matching parent is reported.
                            SqlDataReader querydataRecords = Database.GetDataReader("SELECT child.* FROM [atran] child LEFT OUTER JOIN [aentry] parent on child.[at_acnt] = parent.[ae_acnt] and child.[at_cntr] = parent.[ae_cntr] and child.[at_cbtype] = parent.[ae_cbtype] and child.[at_entry] = parent.[ae_entry] where parent.[ae_acnt] is null and (child.[at_acnt] <> '' or child.[at_cntr] <> '' or child.[at_cbtype] <> '' or child.[at_entry] <> '') ", "atran");
                            if (querydataRecords != null)
                            {
                                int rcount = 0;
                                while ( querydataRecords.Read())
                                {
                                    #region create error string to pass in
                                    // The four key columns are read by name from child.*, and
                                    // their display values are joined with | in the message.
                                    HealthCheckerFeedback.LogTableError("atran", querydataRecords, @"Referential integrity issue. No matching record can be found in 'aentry' for foreign key '" + querydataRecords["at_acnt"].ToKeyDisplayText() + @"|" + querydataRecords["at_cntr"].ToKeyDisplayText() + @"|" + querydataRecords["at_cbtype"].ToKeyDisplayText() + @"|" + querydataRecords["at_entry"].ToKeyDisplayText() + @"'", "id", "Unique ID", rcount == 0);
                                    #endregion
                                    rcount++;
                                    // As in the duplicate loop, the counter only sets the flag for
                                    // the first row and for each row after a reset.
                                    if (rcount == 100000)
                                        rcount = 0;
                                }

                                querydataRecords.Close();
                                querydataRecords = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.atran,aentry,Orphans");
                    }
                    // This check needs only at_cbtype, and it runs even when the aentry check
                    // above was skipped for missing columns.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && queryFields.Contains("at_cbtype"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.atran,atype,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFields = Database.GetAllFieldNames("atype", "atran");

                        // Without ay_cbtype on atype, the query is skipped and only the timing
                        // entries are written.
                        if (parentFields.Contains("ay_cbtype"))
                        {
                            // Uses the same anti-join shape as above on a single key. Rows with an
                            // empty or NULL at_cbtype are not tested.
                            SqlDataReader querydataRecords = Database.GetDataReader("SELECT child.* FROM [atran] child LEFT OUTER JOIN [atype] parent on child.[at_cbtype] = parent.[ay_cbtype] where parent.[ay_cbtype] is null and (child.[at_cbtype] <> '') ", "atran");
                            if (querydataRecords != null)
                            {
                                int rcount = 0;
                                while ( querydataRecords.Read())
                                {
                                    #region create error string to pass in
                                    // Each row without a matching atype entry is reported as an
                                    // error.
                                    HealthCheckerFeedback.LogTableError("atran", querydataRecords, @"Referential integrity issue. No matching record can be found in 'atype' for foreign key '" + querydataRecords["at_cbtype"].ToKeyDisplayText() + @"'", "id", "Unique ID", rcount == 0);
                                    #endregion
                                    rcount++;
                                    if (rcount == 100000)
                                        rcount = 0;
                                }

                                querydataRecords.Close();
                                querydataRecords = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.atran,atype,Orphans");
                    }
                    // at_payee only needs to be in queryFields; it takes no part in the row pass
                    // above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && queryFields.Contains("at_payee"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.atran,apname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFields = Database.GetAllFieldNames("apname", "atran");

                        // Without an_payee on apname, no query runs.
                        if (parentFields.Contains("an_payee"))
                        {
                            // Lists atran rows whose at_payee is not empty and has no apname row
                            // with the same an_payee. NULL or empty payees are excluded because
                            // the <> '' test is not true for them.
                            SqlDataReader querydataRecords = Database.GetDataReader("SELECT child.* FROM [atran] child LEFT OUTER JOIN [apname] parent on child.[at_payee] = parent.[an_payee] where parent.[an_payee] is null and (child.[at_payee] <> '') ", "atran");
                            if (querydataRecords != null)
                            {
                                int rcount = 0;
                                while ( querydataRecords.Read())
                                {
                                    #region create error string to pass in
                                    // Each unmatched payee is reported as an error, with its
                                    // displayed value in the message.
                                    HealthCheckerFeedback.LogTableError("atran", querydataRecords, @"Referential integrity issue. No matching record can be found in 'apname' for foreign key '" + querydataRecords["at_payee"].ToKeyDisplayText() + @"'", "id", "Unique ID", rcount == 0);
                                    #endregion
                                    rcount++;
                                    if (rcount == 100000)
                                        rcount = 0;
                                }
                                querydataRecords.Close();
                                querydataRecords = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.atran,apname,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.atran,Orphans");
                }
                #endregion
            }

            // Closes the phase opened at the top, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        
    }
}
