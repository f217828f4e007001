/*
 * Checks the pparm table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback, each finding tied to the row's id. Once it has confirmed the table
 * exists, it reads the column names once and builds three lists from them: fields to read as a
 * readability test, date fields to test for very old years, and fields whose values are checked
 * for emptiness, codes, numeric bounds or text patterns. One reader then walks the rows, running
 * the readability, date and value passes in that order. A second query reports repeated id values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// This class checks a company database for invalid values
    /// This is for check database specifically for SQL Server database
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// This function is specifically used to check the pparm table for invalid values and duplicates
        /// </summary>
        private void ValidateTable_pparm()
        {
            // Opens the phase for this table. Every path out of the method must reach LogPhaseEnd,
            // including the early return below, so that the phase is closed.
            HealthCheckerFeedback.LogPhaseStart("Table pparm", "pparm", "Options");

            // ##
            // ## Do some validation on the table
            // ##

            if (!Database.DoesTableExist("pparm"))
            {
                // Closes the phase opened above before leaving. Without it, a missing table would
                // leave the phase open.
                HealthCheckerFeedback.LogPhaseEnd();
                // For a missing table the method ends here, so no timing entries, no value
                // findings and no duplicate findings are logged for pparm.
                return;
            }

            // Every check below is guarded by a lookup in this list. A table that lacks a column
            // simply skips the checks for that column instead of failing on an unknown name.
            string[] allFields = Database.GetAllFieldNames("pparm", "");

            // ##
            // ## Builds the headerFieldList collection with the field names of the table
            // ##

            List<string> headerFieldList = new List<string>();
            // These fields are only read to prove they can be read. They are added only when the
            // IsNotNull rule is on, so turning that rule off skips the readability pass entirely.
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("id")) headerFieldList.Add("id");
            // pp_retain, like every field in this list, is also in the value list. If its read
            // raises an InvalidOperationException here, the field is marked as handled and its
            // range checks are skipped for that row.
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_retain")) headerFieldList.Add("pp_retain");
            // Only fields that the value pass reads as numbers are tried here. The code fields,
            // the pattern fields, state and the two dates are not tried, so they are first read by
            // the date or value pass itself.
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_sugdays")) headerFieldList.Add("pp_sugdays");
            // pp_cheqno is tried here and is later checked against the widest range in the table.
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_cheqno")) headerFieldList.Add("pp_cheqno");
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_retzoom")) headerFieldList.Add("pp_retzoom");
            // pp_chist, pp_percday and pp_lchqrem share the -99 to 999 bounds in the value pass.
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_chist")) headerFieldList.Add("pp_chist");
            // pp_percday's range checks read the column with GetDecimalSafe. Trying it here first
            // means a stored decimal that cannot be read gets one plain message, and the range
            // checks then leave it alone for that row.
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_percday")) headerFieldList.Add("pp_percday");
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_lchqrem")) headerFieldList.Add("pp_lchqrem");
            // pp_bidt and pp_bidta are tried here as well. In the value pass each is checked both
            // as a code and against a numeric range.
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_bidt")) headerFieldList.Add("pp_bidt");
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_bidta")) headerFieldList.Add("pp_bidta");
            // pp_vattol is the last field tried for readability. The order of this list sets the
            // order in which read-failure findings for one row are logged.
            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNull) && allFields.Contains("pp_vattol")) headerFieldList.Add("pp_vattol");

            // ##
            // ## Builds the headerDateFieldList collection with the field names of the table
            // ##

            List<KeyValuePair<int, string>> headerDateFieldList = new List<KeyValuePair<int, string>>();
            // The index from allFields is used later as the reader ordinal with GetDateTime and
            // IsDBNull. allFields must therefore list the columns in the same order that SELECT *
            // returns them.
            if (DoCheckRule(HealthCheckerRuleTypes.IsDate) && allFields.Contains("datecreated")) headerDateFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
            // datemodified is also in the value list. This pass looks only at non-NULL years
            // before 1899, while the value pass looks only at NULL or blank values.
            if (DoCheckRule(HealthCheckerRuleTypes.IsDate) && allFields.Contains("datemodified")) headerDateFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));

            // ##
            // ## Builds the headerValueFieldList collection with the field names of the table
            // ##

            List<KeyValuePair<int, string>> headerValueFieldList = new List<KeyValuePair<int, string>>();
            // These fields are added whatever rules are on. Each case below checks its own rule,
            // so a field whose rules are all off is visited but logs nothing.
            if (allFields.Contains("id")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
            // The ordinal stored with each name is what the typed getters in the value pass use.
            // The name only picks the switch case and is matched against HandledHeaderFields.
            if (allFields.Contains("datecreated")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
            if (allFields.Contains("datemodified")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
            // The state_factory flag for each row does not come from this list. It is computed
            // separately, by reading the state column by name as text.
            if (allFields.Contains("state")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
            // pp_advance, pp_approve, pp_zero and pp_piraut are text code fields that accept only
            // an empty string, N or Y.
            if (allFields.Contains("pp_advance")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_advance"), "pp_advance"));
            // pp_retain is added here whatever rules are on, but its readability test above
            // depends on the IsNotNull rule. With that rule off, the range checks are the first to
            // read an unreadable pp_retain.
            if (allFields.Contains("pp_retain")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_retain"), "pp_retain"));
            if (allFields.Contains("pp_approve")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_approve"), "pp_approve"));
            if (allFields.Contains("pp_zero")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_zero"), "pp_zero"));
            // pp_sugdays, like pp_retain and pp_retzoom, is checked against the -9 to 99 bounds.
            if (allFields.Contains("pp_sugdays")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_sugdays"), "pp_sugdays"));
            if (allFields.Contains("pp_cheqno")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_cheqno"), "pp_cheqno"));
            if (allFields.Contains("pp_retzoom")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_retzoom"), "pp_retzoom"));
            if (allFields.Contains("pp_piraut")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_piraut"), "pp_piraut"));
            // pp_bksort and pp_bkacno, and their counterparts ending in "a", are tested for a run
            // of digits, not for an exact format.
            if (allFields.Contains("pp_bksort")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_bksort"), "pp_bksort"));
            if (allFields.Contains("pp_bkacno")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_bkacno"), "pp_bkacno"));
            // pp_chist begins the group of three fields on the -99 to 999 bounds.
            if (allFields.Contains("pp_chist")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_chist"), "pp_chist"));
            if (allFields.Contains("pp_percday")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_percday"), "pp_percday"));
            if (allFields.Contains("pp_lchqrem")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_lchqrem"), "pp_lchqrem"));
            // pp_bic and pp_iban are checked with anchored patterns that allow trailing spaces.
            // pp_bica and pp_ibana use the same shapes but do not allow them.
            if (allFields.Contains("pp_bic")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_bic"), "pp_bic"));
            if (allFields.Contains("pp_iban")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_iban"), "pp_iban"));
            if (allFields.Contains("pp_bica")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_bica"), "pp_bica"));
            if (allFields.Contains("pp_ibana")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_ibana"), "pp_ibana"));
            // pp_bksorta and pp_bkacnoa get the same digit-run tests as pp_bksort and pp_bkacno.
            if (allFields.Contains("pp_bksorta")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_bksorta"), "pp_bksorta"));
            if (allFields.Contains("pp_bkacnoa")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_bkacnoa"), "pp_bkacnoa"));
            // pp_bidt, pp_bidta and pp_vattol are read as decimals and checked both as codes and
            // against a 0 to 9 range.
            if (allFields.Contains("pp_bidt")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_bidt"), "pp_bidt"));
            if (allFields.Contains("pp_bidta")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_bidta"), "pp_bidta"));
            // Every field in the other two lists also appears here, so this list alone decides
            // whether the block below runs. If the table has none of these columns, the row scan
            // and its timing entries are skipped.
            if (allFields.Contains("pp_vattol")) headerValueFieldList.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("pp_vattol"), "pp_vattol"));

            // ##
            // ## Checking for invalid values
            // ##

            if (headerFieldList.Count > 0 || headerDateFieldList.Count > 0 || headerValueFieldList.Count > 0)
            {
                // ##
                // ## Checking for invalid values
                // ##

                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                // Starts the timing for this summary key. The matching LogEndTime uses the same
                // text and runs even when the reader is null, so the two calls stay paired.
                HealthCheckerFeedback.LogStartTime("DHC.Table.pparm,Summary,Invalid values");

                // Reads every row and column at once. Columns are later reached both by name, for
                // the readability pass, and by ordinal, for the date and value checks.
                using (SqlDataReader reader = Database.GetDataReader("SELECT * FROM [pparm]", "pparm", ""))
                {
                    // A null reader means no row is checked. The end time is still logged after
                    // this block.
                    if (reader != null)
                    {
                        // Counts readability attempts across all rows, not rows. It drives the
                        // batch progress message below.
                        int exCount = 0;
                        // Passed as the last argument to each log call. It is true only until the
                        // first finding has been logged and stays false from then on.
                        bool firstErrorOnRow = true;
                        // Numbers the batch progress messages. It is never reset during the scan,
                        // so the batch numbers keep rising across rows.
                        int currentBatchCount = 0;
                        // Receives the text from each readability read. The later passes do not
                        // read this variable; they take their values from the reader again.
                        string stringValue = string.Empty;

                        // Cancellation is tested before each row is fetched. A cancel request
                        // therefore stops the scan at the next row, not in the middle of a row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // ##
                            // ## Checks if the header field values can be read
                            // ##

                            List<String> HandledHeaderFields = new List<String>();
                            // Each listed field is read as text only to trigger any read failure.
                            // The value itself is not checked here.
                            foreach (string headerField in headerFieldList)
                            {
                                // Only the indexer read sits inside the try. A failure on one
                                // field is logged, and the loop moves on to the next field in the
                                // same row.
                                try
                                {
                                    // Converting to string forces the provider to materialise the
                                    // value. This is where a stored decimal that is too large for
                                    // its column throws.
                                    stringValue = reader[headerField].ToString();
                                }
                                catch (InvalidOperationException invalidOperationException)
                                {
                                    // Only an overflowing decimal gets the plain-language "too
                                    // large" message. Any other InvalidOperationException reports
                                    // the provider's own text.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pparm", reader, "Cannot read value from 'pparm." + headerField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstErrorOnRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("pparm", reader, "Cannot read value from 'pparm." + headerField + "'. Reason: " + invalidOperationException.Message + ".", "id", "Id", firstErrorOnRow);

                                    // Marks the field as unreadable for this row. The value checks
                                    // below then skip it instead of calling the typed getters on
                                    // the same column again. Only this catch adds to the list; the
                                    // general catch below does not.
                                    HandledHeaderFields.Add(headerField);
                                    firstErrorOnRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other read failures are logged with their message and the
                                    // scan continues with the next field.
                                    HealthCheckerFeedback.LogTableError("pparm", reader, "Cannot read value from 'pparm." + headerField + "'. Reason: " + ex.Message + ".", "id", "Id", firstErrorOnRow);
                                    // This handler does not add the field to HandledHeaderFields.
                                    // The value pass therefore still reads the same column for
                                    // this row with its typed getters.
                                    firstErrorOnRow = false;
                                }

                                // The count goes up once per field tried, whether the read
                                // succeeded or failed.
                                exCount++;

                                // This gives a progress message every 100000 field reads. For
                                // example, 11 header fields over 20000 rows is 220000 reads, which
                                // logs batches 1 and 2.
                                if (exCount == 100000)
                                {
                                    // The batch number goes up by one for every 100000 reads. With
                                    // all 11 readability fields present, that is a message about
                                    // every 9091 rows.
                                    currentBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", currentBatchCount));
                                    // The count goes back to zero instead of being tested with a
                                    // remainder. The next message therefore appears once another
                                    // 100000 reads have been made.
                                    exCount = 0;
                                }

                            }

                            // ##
                            // ## Checks if the header field cointains date fields containing invalid dates
                            // ##

                            foreach (KeyValuePair<int, string> dateField in headerDateFieldList)
                            {
                                // Only dates before 1899 are looked at. Dates in 1899 or later
                                // produce nothing here. A NULL date is left to the empty checks in
                                // the value pass.
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // The value is read a second time for the message. The first
                                    // read was only used for the year test.
                                    DateTime fieldValue = reader.GetDateTime(dateField.Key);

                                    // SQL Server datetime cannot hold dates before 1 January 1753,
                                    // so those are errors. Years 1753 to 1898 are only warnings.
                                    // For example, 1752 is an error, 1800 is a warning and 1899 is
                                    // not reported. These calls always pass true as the
                                    // first-error flag.
                                    if (fieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("pparm", reader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // ##
                            // ## Checks the value fields for invalid values
                            // ##

                            bool state_factory = allFields.Contains("state") && reader["state"].ToString() == "2";

                            // Rows whose state column is "2" have their empty id, datecreated,
                            // datemodified and state findings reported as warnings, not errors.
                            // The other checks ignore that flag.
                            foreach (KeyValuePair<int, string> valueField in headerValueFieldList)
                            {
                                // Fields that failed to read in the readability pass are skipped
                                // here, so a row whose value cannot be read gets a single finding
                                // for that field.
                                if (!HandledHeaderFields.Contains(valueField.Value))
                                {
                                    // The switch picks the checks by column name. Every name the
                                    // code adds to headerValueFieldList has a case here. A name
                                    // added to the list without a matching case would be visited
                                    // and produce no finding.
                                    switch (valueField.Value)
                                    {
                                        // id is read as a 32-bit integer through GetInt32Safe.
                                        // NULL and, outside pre-migration checks, zero are the
                                        // only values this case reports.
                                        case "id":
                                            // IsNotNullOrZero governs the four emptiness checks,
                                            // for id, datecreated, datemodified and state. With it
                                            // off, those four cases log nothing.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrZero))
                                            {
                                                // A NULL id is always reported. A zero id is
                                                // reported only after migration; in a pre-migration
                                                // check a zero id is accepted.
                                                if (reader.IsDBNull(valueField.Key) || (reader.GetInt32Safe(valueField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // With state "2" the same message is logged as a
                                                    // warning instead of an error.
                                                    if(state_factory)
                                                    {
                                                        // The warning and the error carry the same text and
                                                        // the same id column, so only the severity sets a
                                                        // state "2" row apart from any other.
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.id' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, "Field 'pparm.id' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    }
                                                    // The flag is cleared after either severity, so a
                                                    // warning also counts as the row's first finding.
                                                    firstErrorOnRow = false;
                                                }
                                            }
                                            break;
                                        // datecreated reaches this case whether or not the IsDate
                                        // rule is on, because the value list is built without any
                                        // rule test.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrZero))
                                            {
                                                // A NULL value or the VariantBlankDate value both
                                                // count as empty. Any other date, however old,
                                                // passes this check; old dates are handled by the
                                                // date pass.
                                                if (reader.IsDBNull(valueField.Key) || reader.GetDateTime(valueField.Key) == VariantBlankDate)
                                                {
                                                    // state_factory is computed once for the row before
                                                    // this loop. Every emptiness finding on the row
                                                    // therefore uses the same severity.
                                                    if(state_factory)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.datecreated' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, "Field 'pparm.datecreated' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    }
                                                    firstErrorOnRow = false;
                                                }
                                            }
                                            break;
                                        // Same empty test as datecreated: NULL, or equal to
                                        // VariantBlankDate. Any other date is not reported here,
                                        // even one that the date pass has flagged as old.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrZero))
                                            {
                                                if (reader.IsDBNull(valueField.Key) || reader.GetDateTime(valueField.Key) == VariantBlankDate)
                                                {
                                                    if(state_factory)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.datemodified' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, "Field 'pparm.datemodified' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    }
                                                    firstErrorOnRow = false;
                                                }
                                            }
                                            break;
                                        // state is read here by ordinal with GetInt16Safe, while
                                        // state_factory read the same column by name as text. The
                                        // two reads do not depend on each other.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrZero))
                                            {
                                                // State is read as a 16-bit integer, and zero counts
                                                // as empty the same as NULL.
                                                if (reader.IsDBNull(valueField.Key) || reader.GetInt16Safe(valueField.Key) == 0)
                                                {
                                                    if(state_factory)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.state' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, "Field 'pparm.state' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    }
                                                    firstErrorOnRow = false;
                                                }
                                            }
                                            break;
                                        // pp_advance is read as text through GetStringSafe. It is
                                        // not in the readability list, so this is the first read
                                        // of the column for the row.
                                        case "pp_advance":
                                            // IsEmptyGrowable governs the code checks. It covers
                                            // the text fields that take N or Y and also the
                                            // numeric code fields pp_bidt, pp_bidta and pp_vattol.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyGrowable))
                                            {
                                                // NULL is skipped, so this check passes a NULL code
                                                // just as it passes an empty string.
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // The comparison is case-sensitive and exact. For
                                                    // example, "y" or "Y " with padding is reported as
                                                    // unrecognised, while an empty string, "N" and "Y"
                                                    // pass.
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    // An unknown code is only a warning, unlike the
                                                    // range checks below, which log errors.
                                                    if (tmpValue != "" && tmpValue != "N" && tmpValue != "Y")
                                                    {
                                                        // The value goes through ToKeyDisplayText before it
                                                        // is put into the message. The list of accepted
                                                        // codes in the text shows the empty code as [Empty].
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Unrecognized code '" + tmpValue.ToKeyDisplayText() + "' in field 'pparm." + valueField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pp_retain":
                                            // Each numeric field has a lower and an upper bound,
                                            // and each bound is governed by its own rule. A value
                                            // can only break one of the two bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                // A NULL value skips both bounds, so a NULL
                                                // pp_retain produces no range finding.
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // preColumnValue has two uses: it rules out zero,
                                                    // and it supplies the number shown in the message.
                                                    // The comparison itself is done by FieldValueIsLess
                                                    // on the column.
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    // This bound is passed to FieldValueIsLess and is
                                                    // repeated as text in the message, so any change
                                                    // must be made in both places.
                                                    decimal numValue = -9;
                                                    // Zero is never range-checked, so 0 passes even when
                                                    // it lies outside the bounds. The bounds are
                                                    // exclusive. For pp_retain, -10 and 100 are errors,
                                                    // while -9 and 99 pass.
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        // This is logged as an error, while the code and
                                                        // pattern checks log warnings.
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_retain' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            // The value is fetched again for this bound. Both
                                            // bounds work from the same column, so the two reads
                                            // agree.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                // The NULL test is repeated because each bound sits
                                                // in its own rule block. Either rule can be on by
                                                // itself, and this block must still work when only
                                                // IntMoreThan is on.
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    // As with the lower bound, 99 appears both here and
                                                    // in the message text.
                                                    decimal numValue = 99;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        // The message names the column and the bound as
                                                        // fixed text rather than taking them from
                                                        // valueField. Each range case therefore carries its
                                                        // own copy of the field name.
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_retain' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_approve takes the same exact, case-sensitive codes as
                                        // pp_advance: empty, N or Y.
                                        case "pp_approve":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyGrowable))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    if (tmpValue != "" && tmpValue != "N" && tmpValue != "Y")
                                                    {
                                                        // The field name in this message comes from
                                                        // valueField.Value, so the text is the same for
                                                        // every N/Y code field apart from the name.
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Unrecognized code '" + tmpValue.ToKeyDisplayText() + "' in field 'pparm." + valueField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_zero follows the pp_advance rules exactly.
                                        case "pp_zero":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyGrowable))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    if (tmpValue != "" && tmpValue != "N" && tmpValue != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Unrecognized code '" + tmpValue.ToKeyDisplayText() + "' in field 'pparm." + valueField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pp_sugdays":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // Same bounds as pp_retain: values from -9 to 99
                                                    // pass, and zero is not checked.
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = -9;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_sugdays' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = 99;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_sugdays' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_cheqno was also tried in the readability pass. If
                                        // that read raised an InvalidOperationException, this
                                        // whole case is skipped for the row.
                                        case "pp_cheqno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // The cheque number allows a wider range: -99999 up
                                                    // to 999999. For example, 1000000 is an error.
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    // The lower bound works the same way as the upper
                                                    // one. For example, -99999 passes and -100000 is
                                                    // reported as below the minimum.
                                                    decimal numValue = -99999;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_cheqno' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = 999999;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_cheqno' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_retzoom is the third field on the -9 to 99 bounds,
                                        // after pp_retain and pp_sugdays.
                                        case "pp_retzoom":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // Same -9 to 99 bounds as pp_retain.
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = -9;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_retzoom' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = 99;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_retzoom' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_piraut takes the same empty, N or Y codes as
                                        // pp_advance. A lowercase "n" would be reported.
                                        case "pp_piraut":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyGrowable))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    if (tmpValue != "" && tmpValue != "N" && tmpValue != "Y")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Unrecognized code '" + tmpValue.ToKeyDisplayText() + "' in field 'pparm." + valueField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_bksort is a text field and is tested only when
                                        // HasPattern is on. A NULL or empty value is never
                                        // reported.
                                        case "pp_bksort":
                                            // HasPattern governs all eight pattern checks:
                                            // pp_bksort, pp_bkacno, pp_bic, pp_iban and their four
                                            // counterparts ending in "a".
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasPattern))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // The pattern has no anchors, so values such as
                                                    // "1234567" or "SC123456" also pass. Any six digits
                                                    // in a row anywhere in the value are enough.
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    // A match needs six digits in a row somewhere in the
                                                    // value. For example, "123456" passes, "12-34-56"
                                                    // does not, and an empty value is not checked.
                                                    if (!string.IsNullOrEmpty(tmpValue) && !Regex.IsMatch(tmpValue, @"[0-9]{6}"))
                                                    {
                                                        // The value is shown in the message as read, without
                                                        // ToKeyDisplayText, unlike the code checks.
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.pp_bksort' value '" + tmpValue + "' does not match the expected pattern for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pp_bkacno":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasPattern))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // As with the sort code, the pattern is not
                                                    // anchored. A longer value such as "AC12345678X"
                                                    // passes because it contains eight digits in a row.
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    // A match needs eight digits in a row somewhere in
                                                    // the value. For example, "12345678" passes and
                                                    // "1234 5678" does not.
                                                    if (!string.IsNullOrEmpty(tmpValue) && !Regex.IsMatch(tmpValue, @"[0-9]{8}"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.pp_bkacno' value '" + tmpValue + "' does not match the expected pattern for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pp_chist":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // Values from -99 to 999 pass, and zero is not
                                                    // checked. For example, 1000 is an error.
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    // The lower bound mirrors the upper one: -99 passes
                                                    // and -100 is reported as below the minimum.
                                                    decimal numValue = -99;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_chist' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = 999;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_chist' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pp_percday":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // Same -99 to 999 bounds as pp_chist.
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = -99;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_percday' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = 999;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_percday' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_lchqrem is the last of the -99 to 999 group. Like the
                                        // others in that group, its readability test is gated by
                                        // the IsNotNull rule.
                                        case "pp_lchqrem":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // Same -99 to 999 bounds as pp_chist.
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = -99;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_lchqrem' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = 999;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_lchqrem' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The pattern is anchored with ^ and $. Leading spaces, or
                                        // any text before the code, make the value fail.
                                        case "pp_bic":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasPattern))
                                            {
                                                // The class for the eighth character leaves out the
                                                // letter O. A value such as "ABCDGB2O" fails even
                                                // though it has the right length.
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    // The BIC pattern is six letters, then one character
                                                    // from A-Z or 2-9, then one from A-N, P-Z or 0-9,
                                                    // then an optional three-character branch. Trailing
                                                    // spaces are allowed. For example, "ABCDGB2L" and
                                                    // "ABCDGB2LXXX  " pass, while lowercase letters or a
                                                    // 10-character code fail.
                                                    if (!string.IsNullOrEmpty(tmpValue) && !Regex.IsMatch(tmpValue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.pp_bic' value '" + tmpValue + "' does not match the expected pattern for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // After the first four characters the pattern also accepts
                                        // lowercase letters, but the country letters must be
                                        // uppercase. "GB29abcd1234" passes and "gb29ABCD1234"
                                        // fails. A value has 5 to 34 characters before any
                                        // trailing spaces.
                                        case "pp_iban":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasPattern))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    // The IBAN pattern is two uppercase letters, two
                                                    // digits, then 1 to 30 letters or digits, with
                                                    // trailing spaces allowed. Only the shape is tested,
                                                    // not the check digits. Embedded spaces, as in "GB29
                                                    // NWBK", fail.
                                                    if (!string.IsNullOrEmpty(tmpValue) && !Regex.IsMatch(tmpValue, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.pp_iban' value '" + tmpValue + "' does not match the expected pattern for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // As with pp_bic, the letter O is not allowed as the
                                        // eighth character.
                                        case "pp_bica":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasPattern))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    // Same BIC shape as pp_bic, but trailing spaces are
                                                    // not allowed here. For example, "ABCDGB2L " fails
                                                    // for this field although it would pass for pp_bic.
                                                    if (!string.IsNullOrEmpty(tmpValue) && !Regex.IsMatch(tmpValue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1}$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.pp_bica' value '" + tmpValue + "' does not match the expected pattern for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The length is 5 to 34 characters, as for pp_iban, but
                                        // here a single trailing space makes the value fail.
                                        case "pp_ibana":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasPattern))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    // Same IBAN shape as pp_iban, but without trailing
                                                    // spaces.
                                                    if (!string.IsNullOrEmpty(tmpValue) && !Regex.IsMatch(tmpValue, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30}$"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.pp_ibana' value '" + tmpValue + "' does not match the expected pattern for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_bksorta is tested only when HasPattern is on, and
                                        // NULL or empty values pass.
                                        case "pp_bksorta":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasPattern))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    // Same six-digit test as pp_bksort.
                                                    if (!string.IsNullOrEmpty(tmpValue) && !Regex.IsMatch(tmpValue, @"[0-9]{6}"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.pp_bksorta' value '" + tmpValue + "' does not match the expected pattern for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pp_bkacnoa":
                                            if (DoCheckRule(HealthCheckerRuleTypes.HasPattern))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    String tmpValue = reader.GetStringSafe(valueField.Key);

                                                    // Same eight-digit test as pp_bkacno.
                                                    if (!string.IsNullOrEmpty(tmpValue) && !Regex.IsMatch(tmpValue, @"[0-9]{8}"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Field 'pparm.pp_bkacnoa' value '" + tmpValue + "' does not match the expected pattern for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_bidt goes through three separate blocks: the code
                                        // check under IsEmptyGrowable, then the lower bound, then
                                        // the upper bound. Each block can log its own finding for
                                        // the same value.
                                        case "pp_bidt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyGrowable))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    // A fractional value such as 0.5 is neither 0 nor 1,
                                                    // so it is reported as an unrecognised code.
                                                    decimal tmpValue = reader.GetDecimalSafe(valueField.Key);

                                                    // Codes and range are checked independently. For
                                                    // example, 5 gives only the unrecognised-code
                                                    // warning, while 10 gives both the warning and the
                                                    // range error.
                                                    if (tmpValue != decimal.Zero && tmpValue != decimal.One)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Unrecognized code '" + tmpValue.ToKeyDisplayText() + "' in field 'pparm." + valueField.Value + "'. Recognized codes are '0, 1'", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    // A zero minimum combined with the zero exclusion
                                                    // means only negative values fail this bound.
                                                    decimal numValue = 0;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_bidt' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    // The upper bound is 9, so 9 passes the range check
                                                    // but is still reported above as an unknown code.
                                                    decimal numValue = 9;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_bidt' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_bidta goes through the same three blocks as pp_bidt,
                                        // with the same bounds.
                                        case "pp_bidta":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyGrowable))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal tmpValue = reader.GetDecimalSafe(valueField.Key);

                                                    // Same 0 and 1 codes as pp_bidt.
                                                    if (tmpValue != decimal.Zero && tmpValue != decimal.One)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Unrecognized code '" + tmpValue.ToKeyDisplayText() + "' in field 'pparm." + valueField.Value + "'. Recognized codes are '0, 1'", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    // For example, -1 is reported as below the minimum
                                                    // "0" and, in the block above, also as an
                                                    // unrecognised code.
                                                    decimal numValue = 0;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_bidta' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = 9;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_bidta' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // pp_vattol accepts one more code than pp_bidt and
                                        // pp_bidta but shares their 0 to 9 range.
                                        case "pp_vattol":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsEmptyGrowable))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal tmpValue = reader.GetDecimalSafe(valueField.Key);

                                                    // This field accepts three codes: 0, 1 and 2. For
                                                    // example, 3 gives a warning, and 10 gives both the
                                                    // warning and the range error.
                                                    if (tmpValue != decimal.Zero && tmpValue != decimal.One && tmpValue != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pparm", reader, "Unrecognized code '" + tmpValue.ToKeyDisplayText() + "' in field 'pparm." + valueField.Value + "'. Recognized codes are '0, 1, 2'", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntLessThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    decimal numValue = 0;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsLess(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_vattol' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntMoreThan))
                                            {
                                                if (!reader.IsDBNull(valueField.Key))
                                                {
                                                    decimal preColumnValue = reader.GetDecimalSafe(valueField.Key);
                                                    // Whole values from 3 to 9 pass both range checks
                                                    // but still get the unrecognised-code warning above.
                                                    decimal numValue = 9;
                                                    if (preColumnValue != decimal.Zero && reader.FieldValueIsGreater(valueField.Key, numValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pparm", reader, String.Format("Field 'pparm.pp_vattol' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", preColumnValue), "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            // This is the last case. The switch has no default, so
                                            // the loop moves on to the next field.
                                            break;
                                    }
                                }
                            }

                        }
                        // Closing the reader explicitly before the using block disposes it. This
                        // ends the row scan before the end time is logged.
                        reader.Close();
                    }
                }
                // Logged even when the reader was null or the scan was cancelled, so the timing
                // entry is always closed.
                HealthCheckerFeedback.LogEndTime("DHC.Table.pparm,Summary,Invalid values");
            }

            // ##
            // ## Duplicate Check
            // ##

            if (DoCheckRule(HealthCheckerRuleTypes.IsDuplicate))
            {
                // This timing pair is written only when the IsDuplicate rule is on. With the rule
                // off, no duplicate timing entry appears at all.
                HealthCheckerFeedback.LogStartTime("DHC.Table.pparm,Summary,Duplicates");
                // The duplicate pass skips pre-migration checks, cancelled runs and tables without
                // an id column. Its start and end times are still logged in those cases.
                if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                {
                    // Unlike the timing entries around it, the phase message is logged only when
                    // the query is about to run.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    // Returns one row for each id value that appears more than once. A table with
                    // no repeated id gives an empty result and no findings.
                    using (SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [pparm] GROUP BY [id] HAVING count(*) > 1", "pparm", ""))
                    {
                        // A null reader ends the pass with nothing logged. No finding or message
                        // says that the query returned no reader.
                        if (reader != null)
                        {
                            // Counts duplicate groups, not rows. Each row of the grouped result is
                            // one id value that occurs more than once.
                            int exCount = 0;

                            // Cancellation is not tested inside this loop. Once the grouped query
                            // has started, every duplicate group it returns is logged.
                            while (reader.Read())
                            {

                                // The first-error flag is true for the first duplicate, and again
                                // each time the counter wraps.
                                HealthCheckerFeedback.LogTableError("pparm", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (exCount == 0));

                                // For example, the first group is logged with the flag true,
                                // groups 2 to 100000 with false, and group 100001 with true again.
                                exCount++;
                                // The counter wraps at 100000, so every 100000th duplicate is
                                // logged with the flag set to true again.
                                if (exCount == 100000) exCount = 0;
                            }



                            // The reader is closed before the using block ends and before the end
                            // time is logged, just as in the first query.
                            reader.Close();
                        }
                    }
                }
                // Closes the timing entry started above, whichever way the pass went inside.
                HealthCheckerFeedback.LogEndTime("DHC.Table.pparm,Summary,Duplicates");
            }

            // Closes the phase on the normal path. It pairs with the start at the top of the
            // method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
