/*
 * Scans the nhead table through OLE DB and reports bad data to HealthCheckerFeedback as one logged
 * phase of a partial health-checker class. Each check runs only if DoCheckRule enables its rule
 * type and GetAllFieldNames reports the column, so a column the table lacks is simply not checked.
 * A single pass over every row, read with RecNo() prepended, tests readability, very old dates,
 * empty required values, one code list and numeric ranges. GROUP BY queries then report repeated
 * nh_ref and id values. ProcessCancelled is checked between rows and before each duplicate query,
 * and IsPreMigrationHealthCheck relaxes the id checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
        /// Runs in a fixed order: phase start, a table-existence gate, building the per-column
        /// check lists from the actual schema, one scan of all rows, the duplicate queries, then
        /// phase end. Findings are only logged to HealthCheckerFeedback; nothing is returned and no
        /// data is changed.
        /// </summary>
        private void ValidateTable_nhead()
        {
            // Opens the phase that LogPhaseEnd at the bottom closes. That call sits outside the
            // existence test, so the start and end are always logged as a pair, even when the
            // table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table nhead", "nhead", "Pre-Jrl Headers");

            // When the table is absent, no list is built and no query runs; only the phase start
            // and end appear in the feedback.
            if (Database.DoesTableExist("nhead"))
            {
                // These names decide which checks exist for this run. Their positions also supply
                // the column ordinals used below, so the index arithmetic depends on this array's
                // order.
                string[] fieldNames = Database.GetAllFieldNames("nhead", "");
                // Holds plain column names rather than ordinals because each value is read by name
                // through the reader's indexer. It is filled only while the RequireData rule is
                // enabled, so with that rule off no row gets the readability test and
                // cannotReadFields stays empty.
                List<string> blanksNotAllowed = new List<string>();
                // Every statement in this run has the same shape: the rule test, then the column
                // test, then an add. List order therefore follows statement order, and that is the
                // order in which read failures are reported for a row.
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("id"))
                    blanksNotAllowed.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_days"))
                    blanksNotAllowed.Add("nh_days");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_periods"))
                    blanksNotAllowed.Add("nh_periods");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_plast"))
                    blanksNotAllowed.Add("nh_plast");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_drtot"))
                    blanksNotAllowed.Add("nh_drtot");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_crtot"))
                    blanksNotAllowed.Add("nh_crtot");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_times"))
                    blanksNotAllowed.Add("nh_times");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_journal"))
                    blanksNotAllowed.Add("nh_journal");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_ylast"))
                    blanksNotAllowed.Add("nh_ylast");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_fcrate"))
                    blanksNotAllowed.Add("nh_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_fcdec"))
                    blanksNotAllowed.Add("nh_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_fdrtot"))
                    blanksNotAllowed.Add("nh_fdrtot");
                if (DoCheckRule(HealthCheckerRuleTypes.RequireData) && fieldNames.Contains("nh_fcrtot"))
                    blanksNotAllowed.Add("nh_fcrtot");

                // Each entry pairs a reader ordinal with a column name. The ordinal is the
                // column's index in fieldNames plus one, because the scan query puts recno ahead
                // of every table column. This relies on fieldNames being in the same order as the
                // columns that * returns.
                List<KeyValuePair<int, string>> fieldChecksDate = new List<KeyValuePair<int, string>>();
                // Worked example: if datecreated is at index 0 of fieldNames, it is stored with
                // key 1. Reader ordinal 0 holds recno, so GetDateTime(1) reads datecreated.
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueDate) && fieldNames.Contains("datecreated"))
                    fieldChecksDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueDate) && fieldNames.Contains("datemodified"))
                    fieldChecksDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueDate) && fieldNames.Contains("nh_date"))
                    fieldChecksDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_date") + 1, "nh_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueDate) && fieldNames.Contains("nh_ldate"))
                    fieldChecksDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_ldate") + 1, "nh_ldate"));
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueDate) && fieldNames.Contains("nh_ndate"))
                    fieldChecksDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_ndate") + 1, "nh_ndate"));
                if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueDate) && fieldNames.Contains("nh_nlpdate"))
                    fieldChecksDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_nlpdate") + 1, "nh_nlpdate"));

                // Unlike the two lists above, this list is built without consulting any rule. Each
                // rule is tested per row inside the switch below, which has a case for every name
                // added here. A column present in the table always gets an entry, with its ordinal
                // shifted by one for recno as above.
                List<KeyValuePair<int, string>> mustHaveDataFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("nh_ref"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_ref") + 1, "nh_ref"));
                if (fieldNames.Contains("nh_date"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_date") + 1, "nh_date"));
                if (fieldNames.Contains("nh_narr"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_narr") + 1, "nh_narr"));
                if (fieldNames.Contains("nh_freq"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_freq") + 1, "nh_freq"));
                if (fieldNames.Contains("nh_days"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_days") + 1, "nh_days"));
                if (fieldNames.Contains("nh_periods"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_periods") + 1, "nh_periods"));
                if (fieldNames.Contains("nh_plast"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_plast") + 1, "nh_plast"));
                if (fieldNames.Contains("nh_drtot"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_drtot") + 1, "nh_drtot"));
                if (fieldNames.Contains("nh_crtot"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_crtot") + 1, "nh_crtot"));
                if (fieldNames.Contains("nh_times"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_times") + 1, "nh_times"));
                if (fieldNames.Contains("nh_journal"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_journal") + 1, "nh_journal"));
                if (fieldNames.Contains("nh_ylast"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_ylast") + 1, "nh_ylast"));
                if (fieldNames.Contains("nh_fcrate"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_fcrate") + 1, "nh_fcrate"));
                if (fieldNames.Contains("nh_fcdec"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_fcdec") + 1, "nh_fcdec"));
                if (fieldNames.Contains("nh_fdrtot"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_fdrtot") + 1, "nh_fdrtot"));
                if (fieldNames.Contains("nh_fcrtot"))
                    mustHaveDataFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nh_fcrtot") + 1, "nh_fcrtot"));
                
                // mustHaveDataFields gets an entry whenever any of its columns exists. So the scan
                // runs for nearly any nhead layout, even when every rule is off; the per-row
                // checks then log nothing.
                if (blanksNotAllowed.Count > 0 || fieldChecksDate.Count > 0 || mustHaveDataFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Starts a timer keyed by this string; the matching LogEndTime below runs even
                    // when no reader is returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nhead,Summary,Invalid values");
                    // RecNo() as recno is the first selected column, which is why every ordinal in
                    // the lists above is index plus one. Each row's reader is also passed to the
                    // logging calls, so the whole current row is available to them.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nhead", "nhead", "");
                    // If no reader comes back, the row checks are skipped entirely, but the timer
                    // is still closed.
                    if (dataReader != null)
                    {
                        // recordCountBatch and batchNum exist only to emit periodic progress
                        // messages during the readability loop.
                        int recordCountBatch = 0;
                        // Shared by every row of the scan, not reset per row. It stays true until
                        // the first finding that uses it, then stays false. Example: if row 5 has
                        // an empty nh_ref, that finding is passed true; a later error in row 9 is
                        // passed false.
                        bool showError = true;
                        int batchNum = 0;
                        // Receives each raw value only so the read itself is attempted; the string
                        // is not examined afterwards.
                        string readValue = String.Empty;

                        // Cancellation is tested before each row is fetched. A cancel raised while
                        // a row is being checked takes effect only when the next row would be
                        // read.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // For bad records found will not compare as could fail exception
                            List<string> cannotReadFields = new List<string>();
                            // Reading the value by name and converting it to a string is the whole
                            // test here. A value the provider cannot convert throws, and that is
                            // what gets reported.
                            foreach (string noNullCheck in blanksNotAllowed)
                            {
                                try
                                {
                                    readValue = dataReader[noNullCheck].ToString();
                                }
                                catch (InvalidOperationException invalidExp)
                                {
                                    // When the provider's message starts with this prefix, a fixed
                                    // explanation about a value too large for its field replaces
                                    // the provider text. Any other InvalidOperationException has
                                    // its own message appended.
                                    if (invalidExp.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Cannot read value from 'nhead." + noNullCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nh_ref", "Reference", showError);
                                    else
                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Cannot read value from 'nhead." + noNullCheck + "'. Reason: " + invalidExp.Message + ".", "nh_ref", "Reference", showError);
                                    // Only this exception type puts the column in
                                    // cannotReadFields, which keeps the typed getters in the
                                    // switch from reading it again for this row.
                                    cannotReadFields.Add(noNullCheck);
                                    // After the first read failure, every later finding in the
                                    // scan is passed false instead of true.
                                    showError = false;
                                }
                                catch (Exception exp)
                                {
                                    // Other exception types are logged with their message, but the
                                    // column is not added to cannotReadFields. Its typed checks
                                    // below still run for this row.
                                    HealthCheckerFeedback.LogTableError("nhead", dataReader, "Cannot read value from 'nhead." + noNullCheck + "'. Reason: " + exp.Message + ".", "nh_ref", "Reference", showError);
                                    showError = false;
                                }

                                // Advances on every pass of this inner loop. When it reaches
                                // 100000, batchNum is incremented and a message such as "Checking
                                // for invalid values batch 1" is logged, then counting restarts
                                // from zero.
                                recordCountBatch++;
                                if (recordCountBatch == 100000)
                                {
                                    batchNum++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNum));
                                    recordCountBatch = 0;
                                }
                            }

                            // All date fields are suspect if very old
                            foreach (KeyValuePair<int, string> fieldC in fieldChecksDate)
                            {
                                // The && short-circuit means GetDateTime is never called on a null
                                // value. Only years before 1899 go on to be checked; a null date
                                // is left to the HasData checks.
                                if (!dataReader.IsDBNull(fieldC.Key) && dataReader.GetDateTime(fieldC.Key).Year < 1899)
                                {
                                    // The value is read a second time so the exact date can go
                                    // into the message in dd/MM/yyyy form.
                                    DateTime minSuspectDate = dataReader.GetDateTime(fieldC.Key);

                                    // Splits old dates into two grades. Example: 1700-06-01 is
                                    // logged as an error, 1850-06-01 as a warning, and 1899-01-01
                                    // passes the outer test untouched. These calls always pass
                                    // true, use id as the key field, and leave showError
                                    // unchanged.
                                    if (minSuspectDate.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Invalid date '" + minSuspectDate.ToString("dd/MM/yyyy") + "' in field '" + fieldC.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, "Suspect date '" + minSuspectDate.ToString("dd/MM/yyyy") + "' in field '" + fieldC.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Computed once per row, before the switch. The Contains test comes
                            // first so the indexer is never asked for a state column the table
                            // lacks. The value's string form must equal "2" exactly.
                            bool isStateCancelled = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";
                            // check has data check
                            foreach (KeyValuePair<int, string> fieldC in mustHaveDataFields)
                            {
                                // Skips any column that threw InvalidOperationException in the
                                // readability loop for this same row. The switch reads values with
                                // typed getters, so reading such a column again could throw here.
                                if (!cannotReadFields.Contains(fieldC.Value))
                                {
                                    // Each case tests its own rule. The first six cases use
                                    // HasData, nh_freq uses ValidCode, and the numeric columns use
                                    // MinimumValue and MaximumValue independently.
                                    switch (fieldC.Value)
                                    {
                                        case "id":
                                            // The same row may produce several findings, one per
                                            // failing column. All of them go through the shared
                                            // showError flag.
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasData))
                                            {
                                                // Because && binds tighter than ||, this reads as
                                                // "null, or (zero and not pre-migration)". Example:
                                                // a null id is reported in every mode, while an id
                                                // of 0 is reported only when
                                                // IsPreMigrationHealthCheck is false.
                                                if (dataReader.IsDBNull(fieldC.Key) || dataReader.GetDecimalSafe(fieldC.Key) == 0m && !IsPreMigrationHealthCheck)
                                                {
                                                    // A row whose state is "2" has its empty-value
                                                    // findings downgraded from error to warning. Every
                                                    // HasData case below follows the same rule.
                                                    if (isStateCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, "Field 'nhead.id' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Field 'nhead.id' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasData))
                                            {
                                                // Both a database null and a value equal to
                                                // VariantBlankDate count as empty. The comparison is
                                                // exact DateTime equality.
                                                if (dataReader.IsDBNull(fieldC.Key) || dataReader.GetDateTime(fieldC.Key) == VariantBlankDate)
                                                {
                                                    if (isStateCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, "Field 'nhead.datecreated' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Field 'nhead.datecreated' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasData))
                                            {
                                                // Same test as datecreated: null, or exactly equal
                                                // to VariantBlankDate.
                                                if (dataReader.IsDBNull(fieldC.Key) || dataReader.GetDateTime(fieldC.Key) == VariantBlankDate)
                                                {
                                                    if (isStateCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, "Field 'nhead.datemodified' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Field 'nhead.datemodified' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasData))
                                            {
                                                // A state of 0 counts as empty. Such a row can never
                                                // be downgraded by isStateCancelled, because that
                                                // needs state "2", so an empty state is always an
                                                // error.
                                                if (dataReader.IsDBNull(fieldC.Key) || dataReader.GetInt16Safe(fieldC.Key) == 0)
                                                {
                                                    if (isStateCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, "Field 'nhead.state' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Field 'nhead.state' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "nh_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasData))
                                            {
                                                // The value from GetStringSafe is compared with ""
                                                // using ordinal equality.
                                                if (dataReader.IsDBNull(fieldC.Key) || dataReader.GetStringSafe(fieldC.Key) == "")
                                                {
                                                    if (isStateCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, "Field 'nhead.nh_ref' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Field 'nhead.nh_ref' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "nh_date":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasData))
                                            {
                                                // Same blank-date test as datecreated and
                                                // datemodified.
                                                if (dataReader.IsDBNull(fieldC.Key) || dataReader.GetDateTime(fieldC.Key) == VariantBlankDate)
                                                {
                                                    if (isStateCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, "Field 'nhead.nh_date' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Field 'nhead.nh_date' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "nh_narr":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasData))
                                            {
                                                // Same empty-string test as nh_ref.
                                                if (dataReader.IsDBNull(fieldC.Key) || dataReader.GetStringSafe(fieldC.Key) == "")
                                                {
                                                    if (isStateCancelled)
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, "Field 'nhead.nh_narr' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, "Field 'nhead.nh_narr' value is empty but should have a value", "nh_ref", "Reference", showError);
                                                    showError = false;
                                                }
                                            }
                                            break;
                                        case "nh_freq":
                                            // Governed by ValidCode rather than HasData, so this
                                            // check is independent of the empty-value rule. It is
                                            // also not downgraded by isStateCancelled: an unknown
                                            // code is always a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidCode))
                                            {
                                                // A null nh_freq is not treated as a bad code.
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    string fieldValue = dataReader.GetStringSafe(fieldC.Key);
                                                    // Accepted values are the empty string and the
                                                    // single letters D, M, P and W. C# != on strings is
                                                    // ordinal and case-sensitive, so "d" or "X" is
                                                    // reported. A value with extra characters, such as
                                                    // "M " with a trailing space, also fails unless
                                                    // GetStringSafe removes them.
                                                    if (fieldValue != "" && fieldValue != "D" && fieldValue != "M" && fieldValue != "P" && fieldValue != "W")
                                                    { 
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'nhead." + fieldC.Value + "'. Recognized codes are '[Empty], D, M, P, W'", "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_days":
                                            // Every numeric case below has the same shape: a
                                            // minimum check and a maximum check, each under its
                                            // own rule and each skipping null. A zero value is
                                            // never compared with either bound.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    // fieldValue serves only the zero test and the
                                                    // message text. The bound comparison itself goes
                                                    // through FieldValueIsLess, which is given the
                                                    // ordinal and reads the column directly.
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -99;
                                                    // Range for nh_days is -99 to 999. Example: -100 is
                                                    // logged as an error, -99 passes, and 0 is skipped
                                                    // before any comparison.
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_days' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 999;
                                                    // Example: 1000 is reported as above the 999
                                                    // maximum, and 999 passes.
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_days' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_periods":
                                            // nh_periods has the same range and error severity as
                                            // nh_days: -99 to 999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -99;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_periods' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_periods' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_plast":
                                            // nh_plast has a narrower range, -9 to 99. Example:
                                            // -10 and 100 are both errors, while -9 and 99 pass.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -9;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_plast' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 99;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_plast' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_drtot":
                                            // nh_drtot has a range of -99999999999 to
                                            // 999999999999. Unlike most numeric columns, a value
                                            // outside it is logged only as a warning, with
                                            // "expected" rather than "allowed" in the message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -99999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, String.Format("Field 'nhead.nh_drtot' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 999999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, String.Format("Field 'nhead.nh_drtot' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_crtot":
                                            // nh_crtot mirrors nh_drtot exactly: same bounds, and
                                            // warnings rather than errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -99999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, String.Format("Field 'nhead.nh_crtot' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 999999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, String.Format("Field 'nhead.nh_crtot' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_times":
                                            // nh_times has the same range as nh_days and
                                            // nh_periods, -99 to 999, and out-of-range values are
                                            // errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -99;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_times' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_times' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_journal":
                                            // nh_journal has a range of -9999999 to 99999999, and
                                            // both bounds give errors. Example: -10000000 is below
                                            // the minimum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -9999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_journal' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 99999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_journal' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_ylast":
                                            // nh_ylast has a range of -999 to 9999. Example: 10000
                                            // is an error, and 9999 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_ylast' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 9999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_ylast' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_fcrate":
                                            // nh_fcrate has a range of -9999999999 to 99999999999.
                                            // Like the two debit and credit totals, out-of-range
                                            // values give warnings only.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -9999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, String.Format("Field 'nhead.nh_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 99999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nhead", dataReader, String.Format("Field 'nhead.nh_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_fcdec":
                                            // nh_fcdec has a range of 0 to 9. Zero is skipped
                                            // before comparing, so the minimum check can fire only
                                            // for a negative value such as -1. Example: 10 is
                                            // reported above the maximum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = 0;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 9;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_fdrtot":
                                            // nh_fdrtot uses the same bounds as nh_drtot, but a
                                            // breach here is an error rather than a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -99999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_fdrtot' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 999999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_fdrtot' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "nh_fcrtot":
                                            // nh_fcrtot uses the same bounds as nh_crtot, and
                                            // breaches are errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal minimumValue = -99999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsLess(fieldC.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_fcrtot' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                            {
                                                if (!dataReader.IsDBNull(fieldC.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldC.Key);
                                                    decimal maximumValue = 999999999999;
                                                    if (fieldValue != 0m && dataReader.FieldValueIsGreater(fieldC.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nhead", dataReader, String.Format("Field 'nhead.nh_fcrtot' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "nh_ref", "Reference", showError);
                                                        showError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Reached when the row loop ends, whether because the rows ran out or
                        // because ProcessCancelled became true.
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nhead,Summary,Invalid values");
                }

                // Both duplicate queries sit under this one rule and share a single timer. The
                // nh_ref check runs first, then the id check.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nhead,Summary,Duplicates");

                    // The cancel flag is read before each duplicate query starts. The loops that
                    // read the query results test only Read, so a query that has started is read
                    // to its end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fieldNames.Contains("nh_ref"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // GROUP BY with HAVING count(*) > 1 returns one row per repeated
                            // nh_ref value, not one row per duplicate record. So a value stored
                            // three times is reported once.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT nh_ref, count(*) FROM nhead GROUP BY nh_ref HAVING count(*) > 1", "nhead", "");
                            if (dataReader != null)
                            {
                                int recordCountBatch = 0;
                                while (dataReader.Read())
                                {
                                    // The final argument is true only while the counter is zero,
                                    // which is the first result row and again after each reset.
                                    // Example: rows 1 and 100001 pass true, and all other rows
                                    // pass false.
                                    HealthCheckerFeedback.LogTableError("nhead", dataReader, "Duplicate values '" + dataReader.GetExpression("nh_ref") + "' found in 'nh_ref'. This should be unique.", "nh_ref", "Reference", recordCountBatch == 0);
                                    recordCountBatch++;
                                    if (recordCountBatch == 100000) recordCountBatch = 0; // Only log index issue once if a lot of duplicates
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }

                    // Skipped in a pre-migration check, which matches how the row scan tolerates
                    // an id of 0 in that mode. The nh_ref duplicate check above has no such
                    // condition.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Same grouping approach as for nh_ref, but keyed on id. The findings
                            // are labelled with id as the key field.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM nhead GROUP BY id HAVING count(*) > 1", "nhead", "");
                            if (dataReader != null)
                            {
                                int recordCountBatch = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("nhead", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCountBatch == 0);
                                    recordCountBatch++;
                                    if (recordCountBatch == 100000) recordCountBatch = 0; // Only log index issue once if a lot of duplicates
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }
                    // Closes the duplicates timer even when cancellation prevented either query
                    // from running.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nhead,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top. It runs in every path through the method,
            // including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
