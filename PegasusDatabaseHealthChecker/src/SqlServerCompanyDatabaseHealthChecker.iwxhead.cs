/*
 * Scans the iwxhead table for bad data and reports each problem through HealthCheckerFeedback. It
 * builds three column lists from the table's field names: numeric columns to read for overflow,
 * date columns to test for very old values, and columns with per-field empty, range or code rules.
 * One forward pass over every row runs all three tests, using a per-row list so a numeric column
 * that failed to read is not range-checked. A separate grouped query then reports id values that
 * occur more than once. Every test is gated by DoCheckRule, and the whole run is bracketed by
 * LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every check for iwxhead and adds its findings to HealthCheckerFeedback. If the
        /// table is absent, only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_iwxhead()
        {
            // Opens the phase that the LogPhaseEnd call at the end of the method closes, whichever
            // branches run in between.
            HealthCheckerFeedback.LogPhaseStart("Table iwxhead", "iwxhead", "Mobile Order Header");

            // With no table there is nothing to read, so every later query is skipped and control
            // falls through to LogPhaseEnd.
            if (Database.DoesTableExist("iwxhead"))
            {
                // The names gathered here decide which checks apply. A column missing from this
                // list is never read, so a schema without some ii_ columns still runs the checks
                // for the columns it has.
                var inames = Database.GetAllFieldNames("iwxhead", "");

                /* Gather up list of fields to use */

                var fieldsToUseNumeric = new List<string>();
                // Each numeric column joins the overflow list only when the NumericOverflow rule
                // is on and the column exists. With the rule off, the list stays empty and the
                // read test in the row loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("id"))
                    fieldsToUseNumeric.Add("id");
                // The same pattern repeats for each numeric column; a new column needs both its
                // own line here and, if it has range rules, a case in the switch below.
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_sdis1"))
                    fieldsToUseNumeric.Add("ii_sdis1");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_sdays1"))
                    fieldsToUseNumeric.Add("ii_sdays1");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_sdis2"))
                    fieldsToUseNumeric.Add("ii_sdis2");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_sdays2"))
                    fieldsToUseNumeric.Add("ii_sdays2");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_odisc"))
                    fieldsToUseNumeric.Add("ii_odisc");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_exvat"))
                    fieldsToUseNumeric.Add("ii_exvat");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_status"))
                    fieldsToUseNumeric.Add("ii_status");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_said"))
                    fieldsToUseNumeric.Add("ii_said");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_overval"))
                    fieldsToUseNumeric.Add("ii_overval");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_osdis1"))
                    fieldsToUseNumeric.Add("ii_osdis1");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_osdays1"))
                    fieldsToUseNumeric.Add("ii_osdays1");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_osdis2"))
                    fieldsToUseNumeric.Add("ii_osdis2");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_osdays2"))
                    fieldsToUseNumeric.Add("ii_osdays2");
                if (DoCheckRule(HealthCheckerRuleTypes.NumericOverflow) && inames.Contains("ii_oodisc"))
                    fieldsToUseNumeric.Add("ii_oodisc");

                // Each entry pairs a column's position in inames with its name. The position is
                // later passed straight to the reader as an ordinal, so it only matches when
                // GetAllFieldNames gives names in the same order as the columns of SELECT *.
                var fieldsToUseDate = new List<KeyValuePair<int, string>>();

                // The old-date test is gated by the TableAndOrFieldNamesProblems rule, not a date
                // rule. With that rule off, this list stays empty and no date is inspected.
                if (DoCheckRule(HealthCheckerRuleTypes.TableAndOrFieldNamesProblems))
                {
                    if (inames.Contains("datecreated"))
                        fieldsToUseDate.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("datecreated"), "datecreated"));
                    if (inames.Contains("datemodified"))
                        fieldsToUseDate.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("datemodified"), "datemodified"));
                    if (inames.Contains("ii_date"))
                        fieldsToUseDate.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_date"), "ii_date"));
                    if (inames.Contains("ii_due"))
                        fieldsToUseDate.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_due"), "ii_due"));
                    if (inames.Contains("sq_crdate"))
                        fieldsToUseDate.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (inames.Contains("sq_amdate"))
                        fieldsToUseDate.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                // This list is filled without any rule check. The rules for these columns are
                // tested inside the switch, once per column per row, so the list can be non-empty
                // even when every rule is off.
                var otherFields = new List<KeyValuePair<int, string>>();

                // id appears here and in the numeric list. A row whose id failed to read is kept
                // out of the empty-id check by alreadyTestedFields.
                if (inames.Contains("id"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("id"), "id"));
                if (inames.Contains("datecreated"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("datecreated"), "datecreated"));
                if (inames.Contains("datemodified"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("datemodified"), "datemodified"));
                if (inames.Contains("state"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("state"), "state"));
                if (inames.Contains("ii_sdis1"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_sdis1"), "ii_sdis1"));
                if (inames.Contains("ii_sdays1"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_sdays1"), "ii_sdays1"));
                if (inames.Contains("ii_sdis2"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_sdis2"), "ii_sdis2"));
                if (inames.Contains("ii_sdays2"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_sdays2"), "ii_sdays2"));
                if (inames.Contains("ii_odisc"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_odisc"), "ii_odisc"));
                if (inames.Contains("ii_exvat"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_exvat"), "ii_exvat"));
                if (inames.Contains("ii_status"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_status"), "ii_status"));
                if (inames.Contains("ii_said"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_said"), "ii_said"));
                if (inames.Contains("ii_overval"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_overval"), "ii_overval"));
                if (inames.Contains("ii_osdis1"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_osdis1"), "ii_osdis1"));
                if (inames.Contains("ii_osdays1"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_osdays1"), "ii_osdays1"));
                if (inames.Contains("ii_osdis2"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_osdis2"), "ii_osdis2"));
                if (inames.Contains("ii_osdays2"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_osdays2"), "ii_osdays2"));
                if (inames.Contains("ii_oodisc"))
                    otherFields.Add(new KeyValuePair<int, string>(inames.GetArrayIndex("ii_oodisc"), "ii_oodisc"));

                // The full-table read starts only if at least one list has a column. Because
                // otherFields ignores rules, any table with one of its columns is still read in
                // full.
                if (fieldsToUseNumeric.Count > 0
                    || fieldsToUseDate.Count > 0
                    || otherFields.Count > 0)
                {

                    // The message and timing key are logged before the reader opens, so the timing
                    // covers the query and the whole row loop.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the LogEndTime call after the loop exactly, or the
                    // timing pair does not close.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.iwxhead,Summary,Invalid values");

                    // Reads every column so the date and switch tests can use ordinals from
                    // inames. All checks share this one forward-only pass.
                    var reader = Database.GetDataReader("SELECT * FROM [iwxhead]", "iwxhead", "");

                    // A null reader skips the row checks, but the end time is still logged below.
                    if (reader != null)
                    {
                        // Counts field reads, not rows. It goes up once per numeric column per
                        // row, so with all 16 numeric columns present a batch message appears
                        // every 6250 rows (16 × 6250 = 100000).
                        var outerCount = 0;
                        // Passed as the last argument of most log calls and set to false after the
                        // first such call. It is shared across all rows and columns, so it is true
                        // only until the first problem is logged for the table.
                        var firstTime = true;
                        // Counts how many 100000-read batches have finished, for the progress
                        // message.
                        var batchNumber = 0;

                        // The read value is only kept so the conversion runs; nothing else in the
                        // loop uses it.
                        var cellValue = string.Empty;

                        // Cancellation is checked before each row, so a cancel stops the scan
                        // between rows and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Made new for each row, so a read failure only stops the range checks
                            // of the same row.
                            var alreadyTestedFields = new List<string>();

                            // Reading each numeric column on its own shows which column cannot be
                            // converted, without stopping the other columns.
                            foreach (var nf in fieldsToUseNumeric)
                            {
                                /* Test for overflow / type errors */
                                try
                                {
                                    // ToString forces the reader to convert the stored value. A
                                    // value too large for the .NET type throws here, and the catch
                                    // blocks turn that into a table error.
                                    cellValue = reader[nf].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // Matches the start of the exception message so a decimal that
                                    // cannot be converted gets a message about the value being too
                                    // large. Any other InvalidOperationException is logged with
                                    // its own text.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, "Cannot read value from 'iwxhead." + nf + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstTime);
                                    else
                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, "Cannot read value from 'iwxhead." + nf + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstTime);

                                    // Only this catch marks the column, so the switch below skips
                                    // that column's empty and range tests for this row.
                                    alreadyTestedFields.Add(nf);		// Don't test this field again. It's invalid
                                    firstTime = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exceptions are logged but the column is not added to
                                    // alreadyTestedFields, so its switch checks still run for this
                                    // row and may throw again there.
                                    HealthCheckerFeedback.LogTableError("iwxhead", reader, "Cannot read value from 'iwxhead." + nf + "'. Reason: " + e.Message + ".", "id", "Unique ID", firstTime);
                                    firstTime = false;
                                }

                                // The counter moves on whether or not the read failed, so batch
                                // messages reflect work done, not problems found.
                                outerCount++;

                                // The counter resets to zero after each message, so a message
                                // appears after every 100000 reads, not only the first.
                                if (outerCount == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
                                    outerCount = 0;
                                }
                            }

                            // Each date column is null-checked first, because GetDateTime on a
                            // null column would throw.
                            foreach (var df in fieldsToUseDate)
                            {
                                /* Test for dates "far" in the past */
                                if (!reader.IsDBNull(df.Key) && reader.GetDateTime(df.Key).Year < 1899)
                                {
                                    // The value is read again rather than kept from the condition.
                                    // It is only needed for the message.
                                    var cellValue2 = reader.GetDateTime(df.Key);

                                    // SQL Server's datetime type cannot hold dates before 1
                                    // January 1753, so years under 1753 are errors. Years from
                                    // 1753 to 1898 are only warnings. For example, 1700 is an
                                    // error and 1850 is a warning. These calls always pass true
                                    // instead of firstTime, and they do not clear firstTime.
                                    if (cellValue2.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, "Invalid date '" + cellValue2.ToString("dd/MM/yyyy") + "' in field '" + df.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, "Suspect date '" + cellValue2.ToString("dd/MM/yyyy") + "' in field '" + df.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Reset for each row, so the quote state of one row never affects the
                            // next.
                            var quoteState = false;

                            // The state column is compared as text, so it matches any stored value
                            // whose string form is exactly "2". The inames check avoids indexing a
                            // missing column by name.
                            if (inames.Contains("state") && reader["state"].ToString() == "2") // Quote
                                quoteState = true;

                            // Entries are visited in the order they were added above, so for each
                            // row the empty checks come before the range checks.
                            foreach (var tt in otherFields)
                            {
                                // Skips only columns whose numeric read threw
                                // InvalidOperationException for this row, so a known bad value is
                                // not reported twice.
                                if (!alreadyTestedFields.Contains(tt.Value))
                                {
                                    // The switch uses the column name, so a column added to
                                    // otherFields without a matching case is silently ignored.
                                    switch(tt.Value)
                                    {
                                        // Treats a null or zero id as empty. It logs a warning
                                        // when the row is in quote state and an error otherwise.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // IsDBNull comes first so the integer read runs only
                                                // on non-null values.
                                                if (reader.IsDBNull(tt.Key) || reader.GetInt32Safe(tt.Key) == 0)
                                                {
                                                    if (quoteState)
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, "Field 'iwxhead.id' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, "Field 'iwxhead.id' value is empty but should have a value", "id", "Unique ID", firstTime);

                                                    firstTime = false;
                                                }
                                            }
                                            break;

                                        // Empty means null or equal to VariantBlankDate. Any other
                                        // date, however old, passes here, because old dates are
                                        // handled by the date loop above.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // The null check comes first because GetDateTime
                                                // would throw on a null column.
                                                if (reader.IsDBNull(tt.Key) || reader.GetDateTime(tt.Key) == VariantBlankDate)
                                                {
                                                    if (quoteState)
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, "Field 'iwxhead.datecreated' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, "Field 'iwxhead.datecreated' value is empty but should have a value", "id", "Unique ID", firstTime);

                                                    firstTime = false;
                                                }
                                            }
                                            break;

                                        // Uses the same rule as datecreated: null or
                                        // VariantBlankDate counts as empty, and quote rows get a
                                        // warning instead of an error.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                if (reader.IsDBNull(tt.Key) || reader.GetDateTime(tt.Key) == VariantBlankDate)
                                                {
                                                    if (quoteState)
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, "Field 'iwxhead.datemodified' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, "Field 'iwxhead.datemodified' value is empty but should have a value", "id", "Unique ID", firstTime);

                                                    firstTime = false;
                                                }
                                            }
                                            break;

                                        // A null or zero state counts as empty. Quote state needs
                                        // state to be "2", so it is never true here, and an empty
                                        // state is therefore always logged as an error.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // Read as a 16-bit integer here, while the quote
                                                // test above compares the value as text.
                                                if (reader.IsDBNull(tt.Key) || reader.GetInt16Safe(tt.Key) == 0)
                                                {
                                                    if (quoteState)
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, "Field 'iwxhead.state' value is empty but should have a value", "id", "Unique ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, "Field 'iwxhead.state' value is empty but should have a value", "id", "Unique ID", firstTime);

                                                    firstTime = false;
                                                }
                                            }
                                            break;

                                        // This and the other discount-style columns (ii_sdis2,
                                        // ii_odisc, ii_osdis1, ii_osdis2, ii_oodisc) allow -9999
                                        // to 99999. They log warnings with the word expected, not
                                        // errors.
                                        case "ii_sdis1":
                                            // Each range rule is checked separately, so turning
                                            // off only the lower or upper bound keeps the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9999);

                                                    // Zero is skipped before comparing, and the
                                                    // comparison goes through FieldValueIsLess, not the
                                                    // decimal read above. For example, -12000 gives a
                                                    // warning, while 0 and -9999 give none.
                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_sdis1' value '{cellValue2}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            // The value is read again for the upper bound, because
                                            // the lower-bound block's variable is out of scope
                                            // here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99999);

                                                    // FieldValueIsGreater does the comparison; the
                                                    // decimal is only used in the message. For example,
                                                    // 100000 gives a warning and 99999 does not.
                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_sdis1' value '{cellValue2}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // The day-count columns (ii_sdays1, ii_sdays2, ii_osdays1,
                                        // ii_osdays2) allow -9 to 99. Values outside that range
                                        // are logged as errors with the word allowed, not
                                        // warnings.
                                        case "ii_sdays1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9);

                                                    // For example, -12 is below -9 and logs an error, -9
                                                    // passes, and 0 is skipped by the zero test.
                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_sdays1' value '{cellValue2}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_sdays1' value '{cellValue2}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same -9999 to 99999 warning range as ii_sdis1.
                                        case "ii_sdis2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_sdis2' value '{cellValue2}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_sdis2' value '{cellValue2}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same -9 to 99 error range as ii_sdays1.
                                        case "ii_sdays2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_sdays2' value '{cellValue2}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_sdays2' value '{cellValue2}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same -9999 to 99999 warning range as the other discount
                                        // columns.
                                        case "ii_odisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_odisc' value '{cellValue2}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_odisc' value '{cellValue2}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // This and ii_overval use the widest bounds, -99999999999
                                        // to 999999999999, and only log warnings.
                                        case "ii_exvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    // The constant is above the int range, so it goes
                                                    // through the long overload of the decimal
                                                    // constructor.
                                                    var numericsmall = new decimal(-99999999999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_exvat' value '{cellValue2}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    // The upper bound has one more digit than the lower
                                                    // bound, so the range is not symmetric: 999999999999
                                                    // against -99999999999.
                                                    var numericlarge = new decimal(999999999999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_exvat' value '{cellValue2}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Runs up to three checks: a code check against 2, 3 and
                                        // 4, then a 0 to 9 range check. One value can set off
                                        // both. For example, 12 gives an unrecognized-code warning
                                        // and a too-large error.
                                        case "ii_status":
                                            // The code check has no zero skip, so a status of 0
                                            // gets an unrecognized-code warning even though the
                                            // range checks skip it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldEntries))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);

                                                    // Only 2, 3 and 4 are accepted. For example, 5 gives
                                                    // a warning here but falls inside 0 to 9, so it gets
                                                    // no range error.
                                                    if (cellValue2 != 2 &&
                                                        cellValue2 != 3 &&
                                                        cellValue2 != 4)
                                                    {
                                                        // ToKeyDisplayText formats the decimal for the
                                                        // message; the list of accepted codes in the text
                                                        // must be kept in step with the test above.
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, "Unrecognized code '" + cellValue2.ToKeyDisplayText() + "' in field 'iwxhead." + tt.Value + "'. Recognized codes are '2 , 3 , 4 '", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            // With a lower bound of 0 and zero skipped, only
                                            // negative values reach this error, for example -1.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(0);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_status' value '{cellValue2}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            // Values from 10 up are errors, on top of the code
                                            // warning they already got above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(9);

                                                    // For example, 9 passes this test but is still
                                                    // reported above as an unrecognized code.
                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_status' value '{cellValue2}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Allows -999999999 to 9999999999 and logs errors, not
                                        // warnings, outside that range.
                                        case "ii_said":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    // This bound is within the int range, while the
                                                    // upper bound needs the long constructor.
                                                    var numericsmall = new decimal(-999999999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_said' value '{cellValue2}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    // The upper bound has one more digit than the lower
                                                    // bound, so ii_said accepts larger positive values
                                                    // than negative ones.
                                                    var numericlarge = new decimal(9999999999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_said' value '{cellValue2}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same wide warning range as ii_exvat: -99999999999 to
                                        // 999999999999.
                                        case "ii_overval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-99999999999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_overval' value '{cellValue2}' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(999999999999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_overval' value '{cellValue2}' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same -9999 to 99999 warning range as ii_sdis1.
                                        case "ii_osdis1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_osdis1' value '{cellValue2}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_osdis1' value '{cellValue2}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same -9 to 99 error range as ii_sdays1.
                                        case "ii_osdays1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_osdays1' value '{cellValue2}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_osdays1' value '{cellValue2}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same -9999 to 99999 warning range as ii_sdis1.
                                        case "ii_osdis2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_osdis2' value '{cellValue2}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_osdis2' value '{cellValue2}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same -9 to 99 error range as ii_sdays1.
                                        case "ii_osdays2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_osdays2' value '{cellValue2}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxhead", reader, $"Field 'iwxhead.ii_osdays2' value '{cellValue2}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same -9999 to 99999 warning range as ii_sdis1.
                                        case "ii_oodisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooSmall))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericsmall = new decimal(-9999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsLess(tt.Key, numericsmall))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_oodisc' value '{cellValue2}' is less than the expected minimum value '-9999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericValueTooLarge))
                                            {
                                                if (!reader.IsDBNull(tt.Key))
                                                {
                                                    var cellValue2 = reader.GetDecimalSafe(tt.Key);
                                                    var numericlarge = new decimal(99999);

                                                    if (cellValue2 != 0 && reader.FieldValueIsGreater(tt.Key, numericlarge))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxhead", reader, $"Field 'iwxhead.ii_oodisc' value '{cellValue2}' is greater than the expected maximum value '99999' for this field", "id", "Unique ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            // This is the last case. Any column in otherFields
                                            // without a case would fall through the switch with no
                                            // check.
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed only after the loop ends, whether by cancel or by
                        // running out of rows. An exception thrown outside the try blocks would
                        // skip this call.
                        reader.Close();
                        // Dropping the reference keeps it from being used again later in the
                        // method.
                        reader = null;
                    }

                    // Closes the timing opened before the reader, and runs even when the reader
                    // was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.iwxhead,Summary,Invalid values");
                }

                /* Check duplicates */
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeys))
                {
                    // Timing starts whenever the duplicate rule is on, even if cancellation or a
                    // missing id column then skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.iwxhead,Summary,Duplicates");

                    // Cancellation is checked once here. A cancel requested while the duplicate
                    // rows are being read does not stop that loop.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && inames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping by id with HAVING count(*) > 1 gives one row per repeated id.
                        // For example, three rows with id 7 give a single result row for 7.
                        var reader2 = Database.GetDataReader("SELECT [id], count(*) FROM [iwxhead] GROUP BY [id] HAVING count(*) > 1", "iwxhead", "");

                        if (reader2 != null)
                        {
                            // Plays the role firstTime plays in the row scan, but it counts
                            // duplicate rows and starts over from zero.
                            int i = 0;
                            // This loop reads the grouped result, not iwxhead itself, so the
                            // reader passed to the log call holds only id and the count.
                            while (reader2.Read())
                            {
                                // i == 0 is true for the first duplicate and again after each
                                // reset, so with 250000 duplicates it is true for rows 1, 100001
                                // and 200001.
                                HealthCheckerFeedback.LogTableError("iwxhead", reader2, "Duplicate values '" + reader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", i == 0);
                                i++;
                                // Resets the counter every 100000 rows, so the first-row flag is
                                // sent again at the start of each block of that size.
                                if (i == 100000)
                                    i = 0;
                            }
                            // Closed once every duplicate row has been read; cancellation does not
                            // end this loop early.
                            reader2.Close();
                            reader2 = null;
                        }
                    }

                    // Matches the duplicate start key above, so the timing pair closes even when
                    // the query was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.iwxhead,Summary,Duplicates");
                }
            }

            // Runs on every path, including a missing table, so each LogPhaseStart has a matching
            // end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
