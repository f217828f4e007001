/*
 * Validates the rows of the nfact table in a SQL Server company database and reports what it finds
 * through HealthCheckerFeedback; it is one part of the partial class
 * SqlServerCompanyDatabaseHealthChecker. ValidateTable_nfact reads the table's column names once
 * and builds three lists of the columns it will inspect. It then streams the rows through a single
 * SqlDataReader, checking that numeric values can be read, that dates are not very old, that key
 * values are not empty and that the 24 nf_per columns fall within range. A second stage runs GROUP
 * BY queries to find repeated nf_fact and id values. DoCheckRule gates each check, and the local
 * firstError flag is threaded through the logging calls of the row scan.
 */
using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Security.Cryptography;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    // A Sql Server company health checker
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        
		
		/// <summary>
		/// Runs inside a feedback phase that is opened at the top and closed by LogPhaseEnd as the
		/// last statement. LogPhaseEnd is reached whether or not the table exists, so a missing
		/// table produces only the phase start and end. The column lists are built once from the
		/// schema and reused for every row, so the per-row work only touches names and ordinals
		/// already known to exist in the table.
		/// </summary>
		private void ValidateTable_nfact()
        {
            // Labels the phase with the table name nfact and the title Factors. The matching
            // LogPhaseEnd sits outside every branch, so each path through the method closes the
            // phase.
            HealthCheckerFeedback.LogPhaseStart("Table nfact", "nfact", "Factors");

            // Check the table exists
            if (Database.DoesTableExist("nfact"))
            {
                // Get an array of all the fields in the table
                string[] fieldNames = Database.GetAllFieldNames("nfact");

                // Create the list of other required fields
                List<string> requiredFieldNames = new List<string>();
                // A column goes into requiredFieldNames only if it exists in fieldNames and the
                // CheckMissingNumericFields rule is on. The candidates are id and nf_per01 to
                // nf_per24, so the list holds at most 25 entries. When the rule is off, the list
                // stays empty, no value is force-read in the row loop, and invalidConvertFields
                // can never exclude a column from the later checks.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("id")) requiredFieldNames.Add("id");
                // Each period column is tested separately against fieldNames, so a table that
                // lacks some of them simply yields a shorter list. A column missing from the
                // schema is not reported at this point.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per01")) requiredFieldNames.Add("nf_per01");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per02")) requiredFieldNames.Add("nf_per02");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per03")) requiredFieldNames.Add("nf_per03");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per04")) requiredFieldNames.Add("nf_per04");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per05")) requiredFieldNames.Add("nf_per05");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per06")) requiredFieldNames.Add("nf_per06");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per07")) requiredFieldNames.Add("nf_per07");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per08")) requiredFieldNames.Add("nf_per08");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per09")) requiredFieldNames.Add("nf_per09");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per10")) requiredFieldNames.Add("nf_per10");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per11")) requiredFieldNames.Add("nf_per11");
                // DoCheckRule is called again on each line rather than once before the block, so
                // every one of these lines asks for the same rule.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per12")) requiredFieldNames.Add("nf_per12");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per13")) requiredFieldNames.Add("nf_per13");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per14")) requiredFieldNames.Add("nf_per14");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per15")) requiredFieldNames.Add("nf_per15");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per16")) requiredFieldNames.Add("nf_per16");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per17")) requiredFieldNames.Add("nf_per17");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per18")) requiredFieldNames.Add("nf_per18");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per19")) requiredFieldNames.Add("nf_per19");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per20")) requiredFieldNames.Add("nf_per20");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per21")) requiredFieldNames.Add("nf_per21");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per22")) requiredFieldNames.Add("nf_per22");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per23")) requiredFieldNames.Add("nf_per23");
                // The order of these additions sets the order in which read failures are logged
                // within a row: id first and nf_per24 last.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingNumericFields) && fieldNames.Contains("nf_per24")) requiredFieldNames.Add("nf_per24");

                // Create the list of time fields
                List<KeyValuePair<int, string>> timeFields = new List<KeyValuePair<int, string>>();
                // Each time field is paired with its position in fieldNames, found through the
                // GetArrayIndex extension. That position is later used as the reader ordinal, so
                // it is only correct while fieldNames lists the columns in the same order that
                // SELECT * returns them. These entries exist only while CheckInvalidTimeFields is
                // on.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidTimeFields) && fieldNames.Contains("datecreated")) timeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                // datemodified is handled the same way as datecreated. If neither column exists,
                // or the rule is off, the time-field loop in the row scan has nothing to do.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidTimeFields) && fieldNames.Contains("datemodified")) timeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                
                // Create the list of validatable fields
                List<KeyValuePair<int, string>> fields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list is built without any rule test. A column
                // lands here whenever it exists, and the individual rules are checked later, per
                // field, inside the switch. The int key is again the position in fieldNames, used
                // as the reader ordinal.
                if (fieldNames.Contains("id")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                // The date columns appear both here and in timeFields. Here they are tested for
                // emptiness; in timeFields they are tested for age.
                if (fieldNames.Contains("datecreated")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is checked for emptiness in the switch. It is also read by name on every
                // row to decide whether the row is setup data.
                if (fieldNames.Contains("state")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                // nf_fact is the value most log calls use to identify the row, under the label
                // Factor. It is also the column checked for duplicate values further down.
                if (fieldNames.Contains("nf_fact")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_fact"), "nf_fact"));
                if (fieldNames.Contains("nf_desc")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_desc"), "nf_desc"));
                // The 24 period columns follow. Each gets the same pair of range checks in the
                // switch, so adding another period column would need an entry here, an entry in
                // requiredFieldNames and a new case label.
                if (fieldNames.Contains("nf_per01")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per01"), "nf_per01"));
                if (fieldNames.Contains("nf_per02")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per02"), "nf_per02"));
                if (fieldNames.Contains("nf_per03")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per03"), "nf_per03"));
                if (fieldNames.Contains("nf_per04")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per04"), "nf_per04"));
                if (fieldNames.Contains("nf_per05")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per05"), "nf_per05"));
                if (fieldNames.Contains("nf_per06")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per06"), "nf_per06"));
                if (fieldNames.Contains("nf_per07")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per07"), "nf_per07"));
                if (fieldNames.Contains("nf_per08")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per08"), "nf_per08"));
                if (fieldNames.Contains("nf_per09")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per09"), "nf_per09"));
                if (fieldNames.Contains("nf_per10")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per10"), "nf_per10"));
                if (fieldNames.Contains("nf_per11")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per11"), "nf_per11"));
                if (fieldNames.Contains("nf_per12")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per12"), "nf_per12"));
                if (fieldNames.Contains("nf_per13")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per13"), "nf_per13"));
                if (fieldNames.Contains("nf_per14")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per14"), "nf_per14"));
                if (fieldNames.Contains("nf_per15")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per15"), "nf_per15"));
                if (fieldNames.Contains("nf_per16")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per16"), "nf_per16"));
                if (fieldNames.Contains("nf_per17")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per17"), "nf_per17"));
                if (fieldNames.Contains("nf_per18")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per18"), "nf_per18"));
                if (fieldNames.Contains("nf_per19")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per19"), "nf_per19"));
                if (fieldNames.Contains("nf_per20")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per20"), "nf_per20"));
                if (fieldNames.Contains("nf_per21")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per21"), "nf_per21"));
                if (fieldNames.Contains("nf_per22")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per22"), "nf_per22"));
                if (fieldNames.Contains("nf_per23")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per23"), "nf_per23"));
                // The order of this list sets the order of the per-field checks within a row: id,
                // the two dates, state, nf_fact, nf_desc, then the periods in sequence.
                if (fieldNames.Contains("nf_per24")) fields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nf_per24"), "nf_per24"));

                // Check for missing required fields 
                if (requiredFieldNames.Count > 0 || timeFields.Count > 0 || fields.Count > 0)
                {
                    // fields contains every listed column that exists, so this block runs whenever
                    // the table has at least one of them, even with every rule switched off. In
                    // that case the whole table is still read, but no finding is logged.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start-time key pairs with the LogEndTime call further down. That call
                    // runs even when no reader was obtained, so the timing entry is closed on
                    // every path through this block.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nfact,Summary,Invalid values");

                    // Run a table query
                    SqlDataReader results = Database.GetDataReader("SELECT * FROM [nfact]");
                    // GetDataReader can return null, as this test shows. When it does, the row
                    // scan is skipped, no invalid-value finding is logged, and only the timing
                    // entries remain.
                    if (results != null)
                    {
                        // Counts value reads, not rows. It grows by one for each entry in
                        // requiredFieldNames on each row, and it drives the batch progress
                        // messages.
                        int resultCount = 0;
                        // Passed to the logging calls of the row scan and set to false after the
                        // first finding that uses it. Only the first such finding in the whole
                        // table is logged with true. The time-field checks pass true themselves
                        // and never clear it.
                        bool firstError = true;

                        // Number of completed 100000-read batches. It is used only in the progress
                        // message text.
                        int batchCount = 0;

                        // Receives each forced read in the loop below. Only the act of converting
                        // the value matters, because a failed conversion is what the catch blocks
                        // report.
                        string displayString = string.Empty;

                        // Cycle through each line of the query results
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && results.Read())
                        {
                            // Check the required fields
                            List<string> invalidConvertFields = new List<string>();
                            // Reading each numeric column by name is what exposes values that
                            // cannot be read. A field that fails with an InvalidOperationException
                            // is recorded in invalidConvertFields, which is created anew for each
                            // row, so the exclusion lasts for the current row only.
                            foreach (string fieldName in requiredFieldNames)
                            {
                                // Two catch clauses separate two kinds of failure. An
                                // InvalidOperationException excludes the field from the later
                                // checks for this row. Any other exception is logged but does not
                                // exclude the field.
                                try
                                {
                                    // The indexer looks the column up by name and returns its
                                    // value as an object, and ToString turns it into text. A value
                                    // the reader cannot produce throws here, before any of the
                                    // later checks see it.
                                    displayString = results[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException invalidOperation)
                                {
                                    // The message prefix, not the exception type alone, selects
                                    // the wording of the report. A matching message is reported as
                                    // a value most likely too large for its field; any other
                                    // InvalidOperationException is reported with its own message.
                                    // Both branches add the field to invalidConvertFields.
                                    if (invalidOperation.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nfact", results, "Cannot read value from 'nfact." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nf_fact", "Factor", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("nfact", results, "Cannot read value from 'nfact." + fieldName + "'. Reason: " + invalidOperation.Message + ".", "nf_fact", "Factor", firstError);

                                    // Marks the field so the switch skips both its empty-value
                                    // check and its range checks on this row, which avoids a
                                    // second read of the same value that just failed.
                                    invalidConvertFields.Add(fieldName);
                                    firstError = false;
                                }
                                catch (System.Exception e)
                                {
                                    // Other failures are logged with the exception's message, but
                                    // the field is not added to invalidConvertFields, so the
                                    // switch still runs its checks on it for this row.
                                    HealthCheckerFeedback.LogTableError("nfact", results, "Cannot read value from 'nfact." + fieldName + "'. Reason: " + e.Message + ".", "nf_fact", "Factor", firstError);
                                    firstError = false;
                                }

                                // The counter advances even when the read threw, so every attempt
                                // counts toward the batch size. Example: with all 25 numeric
                                // columns present there are 25 reads per row, so 100000 reads, and
                                // one progress message, come every 4000 rows. With only id
                                // present, a message comes every 100000 rows. With the list empty,
                                // no message ever appears.
                                resultCount += 1;

                                // Show feedback showing we are still checking (for massive number of records)
                                if (resultCount == 100000)
                                {
                                    // Incremented before formatting, so the first message says
                                    // batch 1.
                                    batchCount += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    // Resetting to zero, rather than testing for multiples, keeps
                                    // the plain equality test above correct for every later batch.
                                    resultCount = 0;
                                }
                            }

                            // Check the time fields for invalid dates
                            foreach (KeyValuePair<int, string> field in timeFields)
                            {
                                // IsDBNull is tested first because GetDateTime throws on a NULL
                                // column, and the && operator stops at that test. Only dates with
                                // a year before 1899 go further. Example: 30/12/1899 passes
                                // silently, 01/06/1850 becomes a warning, and 01/01/1700 becomes
                                // an error.
                                if (!results.IsDBNull(field.Key) && results.GetDateTime(field.Key).Year < 1899)
                                {
                                    // The date is read a second time from the same ordinal, both
                                    // to compare its year again and to format it as dd/MM/yyyy in
                                    // the message.
                                    DateTime date = results.GetDateTime(field.Key);
                                    // 1753 is the earliest year that SQL Server's datetime type
                                    // can hold. Earlier dates are logged as errors, and years 1753
                                    // to 1898 only as suspect-date warnings. These calls pass true
                                    // as the first-error flag, identify the row by id and Unique
                                    // ID rather than by nf_fact, and leave firstError unchanged.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nfact", results, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nfact", results, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check the 'valid' fields
                            bool isSetupData = (fieldNames.Contains("state") && results["state"].ToString() == "2");

                            // isSetupData, computed just above from the text of the state column,
                            // turns every empty-value finding in the switch from an error into a
                            // warning when state reads as 2. A NULL state converts to an empty
                            // string, so such a row is not setup data. The range checks on the
                            // period columns are warnings either way.
                            foreach (KeyValuePair<int, string> field in fields)
                            {
                                // Skips fields whose forced read failed with an
                                // InvalidOperationException earlier in this row. Fields that never
                                // appear in requiredFieldNames, such as nf_fact, nf_desc, state
                                // and the dates, can never be skipped here.
                                if (!invalidConvertFields.Contains(field.Value))
                                {
                                    // Dispatches on the column name stored in the pair, while
                                    // field.Key supplies the ordinal used by every reader call
                                    // inside the cases. A name added to fields without a matching
                                    // case label matches nothing and is not checked.
                                    switch (field.Value)
                                    {
                                        // id is read as an Int32, but its check is gated by
                                        // CheckMissingStringFields rather than by a numeric rule.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingStringFields))
                                            {
                                                // Precedence matters here: && binds tighter than ||.
                                                // A NULL id is therefore always flagged, while an id
                                                // of 0 is flagged only outside a pre-migration
                                                // check. Example: id 0 in a pre-migration run
                                                // passes; id 0 in any other run is reported; NULL is
                                                // reported in both.
                                                if (results.IsDBNull(field.Key) || results.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Setup rows get a warning and all other rows an
                                                    // error. Both use the same text and label the row
                                                    // with its nf_fact value.
                                                    if (isSetupData)
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, "Field 'nfact.id' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nfact", results, "Field 'nfact.id' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    // Cleared after either outcome, so that later
                                                    // findings anywhere in the table pass false.
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // The date columns are tested here only for emptiness.
                                        // Their age is judged separately in the time-field loop,
                                        // so a single value can produce a finding in each place.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingStringFields))
                                            {
                                                // A date equal to the class member VariantBlankDate
                                                // counts as empty, just like NULL. IsDBNull
                                                // short-circuits first, so GetDateTime is never
                                                // called on a NULL value.
                                                if (results.IsDBNull(field.Key) || results.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    // The same setup-data rule applies: a warning when
                                                    // state reads as 2, otherwise an error.
                                                    if (isSetupData)
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, "Field 'nfact.datecreated' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nfact", results, "Field 'nfact.datecreated' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    // Shared flag; after this it is false for every
                                                    // remaining finding in the scan.
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // Same rule, same comparison with VariantBlankDate and the
                                        // same severity choice as datecreated, applied to the
                                        // datemodified ordinal.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingStringFields))
                                            {
                                                // The NULL test again protects GetDateTime, which
                                                // would otherwise be called on a missing value.
                                                if (results.IsDBNull(field.Key) || results.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isSetupData)
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, "Field 'nfact.datemodified' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nfact", results, "Field 'nfact.datemodified' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    // Clears the shared flag just like the other
                                                    // empty-value branches.
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // state counts as empty when it is NULL or when
                                        // GetInt16Safe returns 0. Neither value can read as 2, so
                                        // isSetupData is false for such a row, and an empty state
                                        // is always logged as an error, never as a warning.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingStringFields))
                                            {
                                                // Read as a 16-bit integer here, while isSetupData
                                                // above compares the column's text with 2.
                                                if (results.IsDBNull(field.Key) || results.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isSetupData)
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, "Field 'nfact.state' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nfact", results, "Field 'nfact.state' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // The factor code must not be empty. NULL and an empty
                                        // string from GetStringSafe are treated alike.
                                        case "nf_fact":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingStringFields))
                                            {
                                                // IsDBNull comes first, so GetStringSafe is only
                                                // asked for a value that is present.
                                                if (results.IsDBNull(field.Key) || results.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isSetupData)
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, "Field 'nfact.nf_fact' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nfact", results, "Field 'nfact.nf_fact' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // nf_desc uses the same empty test as nf_fact. Like
                                        // nf_fact it is not in requiredFieldNames, so a failed
                                        // read never excludes it.
                                        case "nf_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMissingStringFields))
                                            {
                                                // Same short-circuit order: the NULL test first,
                                                // then the comparison with an empty string.
                                                if (results.IsDBNull(field.Key) || results.GetStringSafe(field.Key) == "")
                                                {
                                                    if (isSetupData)
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, "Field 'nfact.nf_desc' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nfact", results, "Field 'nfact.nf_desc' value is empty but should have a value", "nf_fact", "Factor", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        // Each period column runs two independent checks under two
                                        // rules: CheckNegativeNumeric with a minimum of -9999 and
                                        // CheckLargeNumeric with a maximum of 99999. Both report
                                        // warnings, never errors, and both leave NULL alone. The
                                        // bounds are asymmetric: -50000 lies below the minimum,
                                        // while +50000 lies within the maximum.
                                        case "nf_per01":
                                            // Gated on its own, so switching this rule off leaves
                                            // the maximum check below unaffected.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                // The NULL guard comes before GetDecimalSafe, so no
                                                // read is attempted on a missing value.
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    // value serves the zero test and the message text.
                                                    // The comparison with the bound is made by
                                                    // FieldValueIsLess, which takes the ordinal rather
                                                    // than this local.
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    // Minimum bound shared by all 24 period columns.
                                                    decimal minimumValue = -9999;
                                                    // value != 0 short-circuits, so a zero is never
                                                    // passed to FieldValueIsLess. Zero lies inside both
                                                    // bounds anyway.
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        // The message uses string.Format to embed the value
                                                        // and the bound. For example, a value of -12000
                                                        // would be reported against the minimum -9999.
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per01' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // A separate if block rather than an else, so it runs
                                            // whether or not the minimum check reported. A single
                                            // value can still breach only one of the two bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    // Read again inside its own block. The two value
                                                    // locals have separate scopes, so neither is visible
                                                    // to the other.
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    // Maximum bound shared by all 24 period columns. Its
                                                    // magnitude is far larger than the minimum's: 99999
                                                    // against 9999.
                                                    decimal maximumValue = 99999;
                                                    // Example: 250000 lies above 99999 and reaches the
                                                    // warning below; 99000 does not.
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per01' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Leaves the switch for the next field; no case falls
                                            // through into another.
                                            break;
                                        // The same pair of checks as nf_per01, on this column's
                                        // ordinal. Trace for NULL: both IsDBNull guards hold, so
                                        // neither GetDecimalSafe call runs and nothing is logged.
                                        case "nf_per02":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    // A stored 0 stops at value != 0, so
                                                    // FieldValueIsLess is never called for it.
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per02' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per02' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Trace for -20000 with both rules on: the minimum check
                                        // logs a warning because -20000 lies below -9999; the
                                        // maximum check then reads the value again and logs
                                        // nothing.
                                        case "nf_per03":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per03' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Gated independently: with CheckNegativeNumeric off
                                            // and CheckLargeNumeric on, only this half runs for
                                            // the column.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per03' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Trace for 120000: the minimum check finds nothing, and
                                        // the maximum check reports it because 120000 lies above
                                        // 99999.
                                        case "nf_per04":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per04' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            // Both halves repeat the NULL guard because each lives
                                            // in its own rule block.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per04' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // If nf_per05 failed the forced read at the top of this
                                        // row with an InvalidOperationException, its name is in
                                        // invalidConvertFields and this case is not reached for
                                        // the row.
                                        case "nf_per05":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per05' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per05' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                       // The messages name the column literally as nfact.nf_per06.
                                       // A case copied for another column needs its label and both
                                       // message texts changed together.
                                       case "nf_per06":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per06' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per06' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // firstError is shared with every other check in the scan.
                                        // Once anything has been logged earlier, these warnings
                                        // pass false.
                                        case "nf_per07":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per07' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per07' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // value is a decimal, so fractions are kept. 99999.5 lies
                                        // above the maximum bound, while 0.25 is non-zero, reaches
                                        // both comparisons, and lies within both bounds.
                                        case "nf_per08":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per08' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per08' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                       // DoCheckRule is asked twice for each period column on each
                                       // row, whatever the answer: 48 calls per row across
                                       // nf_per01 to nf_per24.
                                       case "nf_per09":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per09' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per09' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // These warnings identify the row by its nf_fact value
                                        // under the label Factor, the same as the empty-value
                                        // checks.
                                        case "nf_per10":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per10' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per10' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Trace for -9998: it is non-zero, lies within the minimum
                                        // bound and lies within the maximum bound, so neither
                                        // warning is logged.
                                        case "nf_per11":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per11' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per11' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // 50000 shows the asymmetry of the bounds: it passes the
                                        // maximum check, whereas -50000 would lie below the
                                        // minimum.
                                        case "nf_per12":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per12' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per12' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                       // When the forced read of nf_per13 failed with an exception
                                       // other than InvalidOperationException, the field is not in
                                       // invalidConvertFields, so this case runs and
                                       // GetDecimalSafe reads the same value again.
                                       case "nf_per13":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per13' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per13' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // isSetupData plays no part here: out-of-range period
                                        // values are warnings for setup rows and ordinary rows
                                        // alike.
                                        case "nf_per14":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per14' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per14' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Only CheckNegativeNumeric and CheckLargeNumeric govern
                                        // this case. CheckMissingNumericFields affects it only
                                        // through the exclusion via invalidConvertFields.
                                        case "nf_per15":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per15' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per15' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Period columns come after nf_desc in fields, so within a
                                        // row their warnings follow any empty-value findings for
                                        // id, the dates, state, nf_fact and nf_desc.
                                        case "nf_per16":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per16' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per16' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Trace for exactly -9999: it is non-zero, so the
                                        // comparison runs, and FieldValueIsLess alone decides
                                        // whether the bound itself counts as below it.
                                        case "nf_per17":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per17' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per17' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // A period column missing from the schema never reaches
                                        // this case, because fields holds only columns found in
                                        // fieldNames.
                                        case "nf_per18":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per18' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per18' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Trace with both rules off: both if tests fail, nothing
                                        // is read, and the case ends at break.
                                        case "nf_per19":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per19' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per19' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                       // string.Format is called without a format provider, so the
                                       // value in the message is formatted with the current
                                       // culture.
                                       case "nf_per20":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per20' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per20' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Trace for 1000000: it lies within the minimum bound, so
                                        // the first half logs nothing, and the maximum check
                                        // reports it.
                                        case "nf_per21":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per21' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per21' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Each warning clears firstError. If nf_per21 and nf_per22
                                        // are both out of range and this is the first trouble in
                                        // the table, only the nf_per21 warning passes true.
                                        case "nf_per22":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per22' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per22' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                     // Cancellation is checked only between rows, so once a row
                                     // has been read, all of its cases, including this one, run to
                                     // the end.
                                     case "nf_per23":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per23' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per23' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                       // Last case in the switch, and nf_per24 is the last entry
                                       // in fields. After it, control returns to the while test,
                                       // which checks for cancellation and reads the next row.
                                       case "nf_per24":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && results.FieldValueIsLess(field.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per24' value '{0}' is less than the expected minimum value '{1}' for this field", value, minimumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckLargeNumeric))
                                            {
                                                if (!results.IsDBNull(field.Key))
                                                {
                                                    decimal value = results.GetDecimalSafe(field.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && results.FieldValueIsGreater(field.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nfact", results, string.Format("Field 'nfact.nf_per24' value '{0}' is greater than the expected maximum value '{1}' for this field", value, maximumValue), "nf_fact", "Factor", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether it ran out of rows or
                        // stopped on cancellation. It is released before the duplicate queries
                        // open readers of their own.
                        results.Close();
                        results = null;
                    }

                    // Closes the timing started before the query; it is reached whether or not a
                    // reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nfact,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicatedData))
                {
                    // Timing for the duplicate stage is recorded even when both queries are
                    // skipped because of cancellation or missing columns.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nfact,Summary,Duplicates");

                    // A cancellation during the row scan carries through to here: the query is
                    // skipped, but the end time is still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("nf_fact"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The database groups rows by nf_fact and returns only the codes that
                        // occur more than once, one result row per code. The loop therefore logs
                        // one error per duplicated code, not one per row. Example: three rows with
                        // code A and two with B give two findings.
                        SqlDataReader duplicatesResults = Database.GetDataReader("SELECT [nf_fact], count(*) FROM [nfact] GROUP BY [nf_fact] HAVING count(*) > 1");

                        // A null reader means no duplicate findings are logged for nf_fact.
                        if (duplicatesResults != null)
                        {
                            // Local to this query and counting the codes reported. It decides the
                            // first-error flag here in place of the shared firstError.
                            int resultCount = 0;
                            // This loop does not check for cancellation; it runs until the reader
                            // has no more rows.
                            while (duplicatesResults.Read())
                            {
                                // GetExpression turns the grouped value into text for the message.
                                // The first-error flag is true while resultCount is 0.
                                HealthCheckerFeedback.LogTableError("nfact", duplicatesResults, "Duplicate values '" + duplicatesResults.GetExpression("nf_fact") + "' found in 'nf_fact'. This should be unique.", "nf_fact", "Factor", resultCount == 0);
                                resultCount += 1;

                                // Trace: codes 1 and 100001 get true, and codes 2 to 100000 get
                                // false, because the counter returns to 0 after the 100000th code.
                                if (resultCount == 100000)
                                    resultCount = 0;
                            }
                            // Closed before the id query opens its own reader.
                            duplicatesResults.Close();
                            duplicatesResults = null;
                        }
                    }

                    // The id duplicate check is skipped in a pre-migration run, matching the
                    // relaxed rule for zero ids in the row scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Same GROUP BY pattern applied to id. GROUP BY puts all NULLs into one
                        // group, so several NULL ids would be reported once, as a single
                        // duplicated value.
                        SqlDataReader duplicatesResults = Database.GetDataReader("SELECT [id], count(*) FROM [nfact] GROUP BY [id] HAVING count(*) > 1");

                        if (duplicatesResults != null)
                        {
                            // A fresh counter, so the first id duplicate again passes true,
                            // however many nf_fact duplicates came before.
                            int resultCount = 0;
                            while (duplicatesResults.Read())
                            {
                                // Identifies the row by id with the label Id, rather than by
                                // nf_fact and Factor.
                                HealthCheckerFeedback.LogTableError("nfact", duplicatesResults, "Duplicate values '" + duplicatesResults.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", resultCount == 0);
                                resultCount += 1;

                                // Wraps at 100000 exactly as the nf_fact loop does, so every
                                // 100000th id group after the first passes true again.
                                if (resultCount == 100000)
                                    resultCount = 0;
                            }
                            // Released before the end time of the duplicate stage is logged.
                            duplicatesResults.Close();
                            duplicatesResults = null;
                        }
                    }

                    // Pairs with the Duplicates start time and is logged whatever the two queries
                    // did.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nfact,Summary,Duplicates");
                }
            }

            // Complete
            HealthCheckerFeedback.LogPhaseEnd();
        }
		
    }
}
