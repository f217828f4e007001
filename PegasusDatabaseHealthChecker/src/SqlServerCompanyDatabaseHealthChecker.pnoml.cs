/*
 * Validates every row of the pnoml table in a company database and reports each problem through
 * HealthCheckerFeedback as an error or a warning. ValidateTable_pnoml first reads the table's
 * column names. From them it builds three work lists, using only columns that are actually
 * present: columns to test for readability, date columns to test for very old values, and columns
 * with per-field content rules. It then makes one forward pass over every row with a data reader,
 * applying those lists in that order for each row. Finally it runs a grouped query to find
 * repeated id values. Which checks run is decided by DoCheckRule, IsPreMigrationHealthCheck and
 * Result.ProcessCancelled, and each scan is wrapped in a LogStartTime/LogEndTime pair that uses
 * one shared key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs all pnoml checks inside one feedback phase; nothing in the body returns early, so
        /// the phase opened at the top is always closed at the bottom.
        /// </summary>
        private void ValidateTable_pnoml()
        {
            // This phase start is paired with the LogPhaseEnd at the end of the method, which is
            // reached even when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table pnoml", "pnoml", "Nominal Transfer");

            // Check the table exists before attempting to process it
            if (Database.DoesTableExist("pnoml"))
            {
                // Every later test calls Contains on this array, so an absent column is skipped
                // rather than causing a read error. The match is exact and case-sensitive: "ID"
                // would not match "id". The array's order also supplies the ordinals used with the
                // reader below.
                string[] tableFieldNames = Database.GetAllFieldNames("pnoml", "");

                // Fields that should have a valid value
                List<string> invalidValueChecks = new List<string>();
                // An entry is added only when the InvalidValueCheck rule is on and the column
                // exists. With the rule off, this list stays empty and the readability loop does
                // nothing. Only the name is stored because that loop reads through the name
                // indexer.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCheck) && tableFieldNames.Contains("id")) invalidValueChecks.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCheck) && tableFieldNames.Contains("px_value")) invalidValueChecks.Add("px_value");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCheck) && tableFieldNames.Contains("px_fvalue")) invalidValueChecks.Add("px_fvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCheck) && tableFieldNames.Contains("px_fcrate")) invalidValueChecks.Add("px_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCheck) && tableFieldNames.Contains("px_fcdec")) invalidValueChecks.Add("px_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValueCheck) && tableFieldNames.Contains("px_jrnl")) invalidValueChecks.Add("px_jrnl");

                // Fields that can have the dates checked
                List<KeyValuePair<int,string>> dateValueChecks = new List<KeyValuePair<int,string>>();
                // Key holds the column's position in tableFieldNames and Value its name. Key is
                // later passed to IsDBNull and GetDateTime as a reader ordinal, so this relies on
                // GetAllFieldNames listing columns in the same order that SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && tableFieldNames.Contains("datecreated")) dateValueChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && tableFieldNames.Contains("datemodified")) dateValueChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && tableFieldNames.Contains("px_date")) dateValueChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("px_date"), "px_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheck) && tableFieldNames.Contains("px_nlpdate")) dateValueChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("px_nlpdate"), "px_nlpdate"));

                // Fields that a data content check is required for
                List<KeyValuePair<int,string>> dataContentChecks = new List<KeyValuePair<int,string>>();
                // Unlike the two lists above, content entries are added whenever the column
                // exists, with no rule test here; each field's rule is tested per row inside the
                // switch. So the scan below runs whenever any of these columns exists, even if
                // every rule is off.
                if (tableFieldNames.Contains("id")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("id"), "id"));
                if (tableFieldNames.Contains("datecreated")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (tableFieldNames.Contains("datemodified")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (tableFieldNames.Contains("state")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("state"), "state"));
                if (tableFieldNames.Contains("px_type")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("px_type"), "px_type"));
                if (tableFieldNames.Contains("px_value")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("px_value"), "px_value"));
                if (tableFieldNames.Contains("px_done")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("px_done"), "px_done"));
                if (tableFieldNames.Contains("px_fvalue")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("px_fvalue"), "px_fvalue"));
                if (tableFieldNames.Contains("px_fcrate")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("px_fcrate"), "px_fcrate"));
                if (tableFieldNames.Contains("px_fcdec")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("px_fcdec"), "px_fcdec"));
                if (tableFieldNames.Contains("px_jrnl")) dataContentChecks.Add(new KeyValuePair<int,string>(tableFieldNames.GetArrayIndex("px_jrnl"), "px_jrnl"));

                // Do the try value check
                if (invalidValueChecks.Count > 0 || dateValueChecks.Count > 0 || dataContentChecks.Count > 0)
                {
                    // One scan serves all three lists, so the table is read only once however many
                    // checks are enabled.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the LogEndTime key after the scan. The end time is
                    // logged even when the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pnoml,Summary,Invalid values");
                    // The ordinals taken from tableFieldNames are applied to this SELECT * result.
                    // The name indexer is used for the readability reads and for the state lookup.
                    SqlDataReader tableRecords = Database.GetDataReader("SELECT * FROM [pnoml]", "pnoml", "");
                    // A null reader skips the whole row scan without reporting anything here; only
                    // the timing entries are still logged.
                    if (tableRecords != null)
                    {
                        // For the throttling of the progress messages
                        int lastProgressMessageCount = 0;
                        // Passed to the readability and content log calls. It becomes false once
                        // the first such problem has been logged and never returns to true during
                        // this scan.
                        bool isFirstScan = true;
                        // Counts the 100000-read batches announced so far; this is the number
                        // shown in each progress message.
                        int progressMessageMultiplier = 0;
                        // Holds only the last value read. The readability test depends on whether
                        // the read throws, not on the text it returns.
                        string invalidValueScan = string.Empty;

                        // Cancellation is tested before each Read, so a cancel stops the scan at
                        // the next row boundary and falls through to the close below. The current
                        // row still finishes all its checks first.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableRecords.Read()) 
                        {
                            // List of fields that should not have their date checked
                            List<String> noDateCheckFields = new List<string>();

                            // For the try value check
                            foreach (string valueField in invalidValueChecks)
                            {
                                // Reading through the name indexer and ToString forces the
                                // provider to convert the value. That is where an unreadable
                                // value, such as a decimal too large to convert, surfaces as an
                                // exception.
                                try
                                {
                                    invalidValueScan = tableRecords[valueField].ToString();
                                }
                                catch (InvalidOperationException invalidOperationEx)
                                {
                                    // The too-large case is recognised only by the start of the
                                    // exception message, so it depends on the provider's wording.
                                    // Any other InvalidOperationException gets the general message
                                    // with its own text appended.
                                    if (invalidOperationEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        // This error occurs when the value retrieved is too large to be converted into a decimal.
                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Cannot read value from 'pnoml." + valueField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstScan);
                                    else
                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Cannot read value from 'pnoml." + valueField + "'. Reason: " + invalidOperationEx.Message + ".", "id", "Unique ID", isFirstScan);
                                    // Listing the field makes the content switch below skip it for
                                    // this row, so the same unreadable column is not read again by
                                    // GetDecimalSafe or a similar call. The list is rebuilt for
                                    // every row, so a field is skipped only in the rows where its
                                    // read failed.
                                    noDateCheckFields.Add(valueField);
                                    isFirstScan = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged the same way, but the field is
                                    // not added to noDateCheckFields, so its content checks still
                                    // run for this row.
                                    HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Cannot read value from 'pnoml." + valueField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstScan);
                                    isFirstScan = false;
                                }

                                // Add progress message so it doesn't look like the code is "hanging" on instances of many rows.
                                lastProgressMessageCount++;
                                // The counter rises once per field read, not once per row. With
                                // all six readability columns present, the 100000th read happens
                                // on row 16,667 (16,666 × 6 = 99,996, plus four more reads), so a
                                // batch is about 16,667 rows. With the InvalidValueCheck rule off,
                                // no progress messages appear at all.
                                if (lastProgressMessageCount == 100000)
                                {
                                    // Batch numbers start at 1 and keep rising for the whole scan,
                                    // while the read count restarts at zero after each message.
                                    progressMessageMultiplier++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", progressMessageMultiplier));
                                    lastProgressMessageCount = 0;
                                }
                            }

                            // For the date check
                            foreach (KeyValuePair<int, string> valueField in dateValueChecks)
                            {
                                // Only non-null values are tested, and any year from 1899 onwards
                                // passes. Example: a year of 1752 gives an error, 1800 a warning
                                // and 1899 nothing. These calls always pass true as the first-scan
                                // flag and leave isFirstScan unchanged. The date columns never
                                // appear in invalidValueChecks, so noDateCheckFields has no effect
                                // on this loop.
                                if (!(tableRecords.IsDBNull(valueField.Key)) && (tableRecords.GetDateTime(valueField.Key).Year < 1899))
                                {
                                    // A date prior to 01/01/1753 will be viewed as an Error otherwise a Warning.
                                    DateTime nullDateTest = tableRecords.GetDateTime(valueField.Key);
                                    // 1753 is the earliest year that the SQL Server datetime type
                                    // can hold.
                                    if (nullDateTest.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Invalid date '" + nullDateTest.ToString("dd/MM/yyyy") + "' in field '" + valueField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Suspect date '" + nullDateTest.ToString("dd/MM/yyyy") + "' in field '" + valueField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Check if the record is in the Preview state (i.e. Not posted)
                            // if it is then downgrade the the non-critical errors to warnings.
                            bool isPreviewState;
                            // The comparison uses the column's text form, so a numeric state of 2
                            // matches. A null state converts to an empty string and is not treated
                            // as preview. The flag is worked out per row and changes the outcome
                            // only of the empty-value checks for id, datecreated, datemodified and
                            // state.
                            isPreviewState = tableFieldNames.Contains("state") && (tableRecords["state"].ToString() == "2");

                            // For the data content check
                            foreach (KeyValuePair<int, string> valueField in dataContentChecks)
                            {
                                // For the data checks we should skip any fields that we can't read the value for
                                if (!(noDateCheckFields.Contains(valueField.Value)))
                                {
                                    // Each case tests its own rule, so the rules in force decide
                                    // which fields do any work. Every column that can enter
                                    // dataContentChecks has a case here.
                                    switch (valueField.Value)
                                    {
                                        // id, datecreated, datemodified and state fall under
                                        // NullValueCheck. A hit is logged as an error, or as a
                                        // warning when the row is in the preview state.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheck))
                                            {
                                                // A zero id counts as empty only outside a
                                                // pre-migration check; during pre-migration, only a
                                                // database null is reported. Example: id 0 is
                                                // flagged in a normal run but passes in a
                                                // pre-migration run.
                                                if ((tableRecords.IsDBNull(valueField.Key)) || ((tableRecords.GetInt32Safe(valueField.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    // Preview rows get a warning instead of an error;
                                                    // the message text and the key column are the same
                                                    // either way.
                                                    if (isPreviewState)
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Field 'pnoml.id' value is empty but should have a value", "id", "Unique ID", isFirstScan);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.id' value is empty but should have a value", "id", "Unique ID", isFirstScan);
                                                    isFirstScan = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheck))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate. The equality test compares the
                                                // full value, including any time part.
                                                if ((tableRecords.IsDBNull(valueField.Key)) || (tableRecords.GetDateTime(valueField.Key) == VariantBlankDate) )
                                                {
                                                    if (isPreviewState)
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Field 'pnoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstScan);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstScan);
                                                    isFirstScan = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheck))
                                            {
                                                if ((tableRecords.IsDBNull(valueField.Key)) || (tableRecords.GetDateTime(valueField.Key) == VariantBlankDate) )
                                                {
                                                    if (isPreviewState)
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Field 'pnoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstScan);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstScan);
                                                    isFirstScan = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullValueCheck))
                                            {
                                                // state is read as a 16-bit value, and zero counts
                                                // as empty just as a null does.
                                                if ((tableRecords.IsDBNull(valueField.Key)) || (tableRecords.GetInt16Safe(valueField.Key) == 0))
                                                {
                                                    if (isPreviewState)
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Field 'pnoml.state' value is empty but should have a value", "id", "Unique ID", isFirstScan);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.state' value is empty but should have a value", "id", "Unique ID", isFirstScan);
                                                    isFirstScan = false;
                                                }
                                            }
                                            break;
                                        case "px_type":
                                            // px_type and px_done fall under DataContentCheck and
                                            // only ever raise warnings. A null value is not
                                            // checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataContentCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    string dataContentValue = tableRecords.GetStringSafe(valueField.Key);
                                                    // Seven single-letter codes are accepted. The
                                                    // comparison is exact and case-sensitive against the
                                                    // string GetStringSafe returns. Example: 'I' passes,
                                                    // while 'i' or 'X' is reported.
                                                    if ((dataContentValue != "I") && (dataContentValue != "C") && (dataContentValue != "A") && (dataContentValue != "D") &&
                                                           (dataContentValue != "P") && (dataContentValue != "F") && (dataContentValue != "B"))
                                                    {
                                                        // ToKeyDisplayText is applied to the bad value
                                                        // before it goes into the message. The message lists
                                                        // the accepted codes in alphabetical order, not in
                                                        // the order they are tested.
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Unrecognized code '" + dataContentValue.ToKeyDisplayText() + "' in field 'pnoml." +
                                                            valueField.Value + "'. Recognized codes are 'A, B, C, D, F, I, P'", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "px_value":
                                            // The two bounds are tested independently, each under
                                            // its own rule, and each test re-reads the value. For
                                            // px_value, a breach of either bound is only a
                                            // warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if(!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    // The px_value range is -99,999,999,999 to
                                                    // 999,999,999,999. A zero value is skipped before
                                                    // the comparison. The bound test itself is made by
                                                    // FieldValueIsLess on the reader column;
                                                    // dataContentValue only feeds the zero test and the
                                                    // message.
                                                    decimal minValue = -99999999999;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsLess(valueField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Field 'pnoml.px_value' value '" + dataContentValue + "' is less than the expected minimum value '" +
                                                           minValue + "' for this field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            // The upper bound has twelve nines against eleven in
                                            // the lower bound, so the range is not symmetric about
                                            // zero.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsGreater(valueField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Field 'pnoml.px_value' value '" + dataContentValue + "' is greater than the expected maximum value '" +
                                                           maxValue + "' for this field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "px_done":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataContentCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    string dataContentValue = tableRecords.GetStringSafe(valueField.Key);
                                                    // An empty string is accepted here alongside A, N
                                                    // and Y. Any other value, including lower-case
                                                    // letters, is reported as a warning.
                                                    if ((dataContentValue != "") && (dataContentValue != "N") && (dataContentValue != "Y") && (dataContentValue != "A"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Unrecognized code '" + dataContentValue.ToKeyDisplayText() + "' in field 'pnoml." +
                                                            valueField.Value + "'. Recognized codes are '[Empty], A, N, Y'", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "px_fvalue":
                                            // px_fvalue uses the same bounds as px_value but
                                            // reports a breach as an error rather than a warning,
                                            // worded in terms of what the database field should
                                            // store.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    decimal minValue = -99999999999;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsLess(valueField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.px_fvalue' value '" + dataContentValue + "' is less than the allowed minimum value '" +
                                                           minValue + "' that should be stored in the database field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    decimal maxValue = 999999999999;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsGreater(valueField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.px_fvalue' value '" + dataContentValue + "' is greater than the allowed maximum value '" +
                                                            maxValue + "' that should be stored in the database field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "px_fcrate":
                                            // px_fcrate breaches are warnings. Its range is
                                            // -9,999,999,999 to 99,999,999,999, one digit narrower
                                            // than px_value at each end.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    decimal minValue = -9999999999;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsLess(valueField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Field 'pnoml.px_fcrate' value '" + dataContentValue + "' is less than the expected minimum value '" +
                                                           minValue + "' for this field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    decimal maxValue = 99999999999;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsGreater(valueField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", tableRecords, "Field 'pnoml.px_fcrate' value '" + dataContentValue + "' is greater than the expected maximum value '" +
                                                           maxValue + "' for this field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "px_fcdec":
                                            // px_fcdec breaches are errors, and its allowed range
                                            // is 0 to 9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    // With a minimum of 0, skipping zero changes
                                                    // nothing: any negative value is reported. Example:
                                                    // -1 is an error, while 0 and 5 pass.
                                                    decimal minValue = 0;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsLess(valueField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.px_fcdec' value '" + dataContentValue + "' is less than the allowed minimum value '" +
                                                            minValue + "' that should be stored in the database field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    // Example: 10 is reported as above the maximum,
                                                    // while 9 passes.
                                                    decimal maxValue = 9;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsGreater(valueField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.px_fcdec' value '" + dataContentValue + "' is greater than the allowed maximum value '" +
                                                            maxValue + "' that should be stored in the database field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "px_jrnl":
                                            // px_jrnl breaches are errors; its range is -9,999,999
                                            // to 99,999,999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    decimal minValue = -9999999;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsLess(valueField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.px_jrnl' value '" + dataContentValue + "' is less than the allowed minimum value '" +
                                                            minValue + "' that should be stored in the database field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
                                            {
                                                if (!(tableRecords.IsDBNull(valueField.Key)))
                                                {
                                                    Decimal dataContentValue = tableRecords.GetDecimalSafe(valueField.Key);
                                                    decimal maxValue = 99999999;
                                                    if (dataContentValue != 0 && tableRecords.FieldValueIsGreater(valueField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pnoml", tableRecords, "Field 'pnoml.px_jrnl' value '" + dataContentValue + "' is greater than the allowed maximum value '" +
                                                            maxValue + "' that should be stored in the database field", "id", "Unique ID", isFirstScan);
                                                        isFirstScan = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Clean up
                        tableRecords.Close();
                        // The reader is closed even after a cancelled scan, because a cancel only
                        // ends the loop and never returns from the method.
                        tableRecords = null;
                    }
                    // Logged whether or not the reader opened; it closes the timing started before
                    // the scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pnoml,Summary,Invalid values");
                }

                // Do the duplicate entry check
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    // The duplicate timing pair is logged whenever this rule is on, even if the
                    // conditions below skip the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pnoml,Summary,Duplicates");
                    // Skipped after a cancel, during a pre-migration check, or when there is no id
                    // column, because the query groups by id.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled) && !IsPreMigrationHealthCheck && tableFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that occurs more than once, with its
                        // count in the second column. In SQL Server's GROUP BY, all null ids form
                        // a single group, so several null ids are reported as one duplicate value.
                        SqlDataReader duplicateValue = Database.GetDataReader("SELECT [id], count(*) FROM [pnoml] GROUP BY [id] HAVING count(*) > 1", "pnoml", "");
                        if (duplicateValue != null)
                        {
                            // Makes the first duplicate reported pass true as the first flag, and
                            // again after every 100,000 rows because the counter resets to zero.
                            // Example: rows 1, 100,001 and 200,001 pass true.
                            int duplicateCheck = 0;
                            while (duplicateValue.Read())
                            {
                                // Each repeated id is logged as an error. The id value for the
                                // message is taken from the grouped row by name through
                                // GetExpression.
                                HealthCheckerFeedback.LogTableError("pnoml", duplicateValue, "Duplicate values '" +
                                    duplicateValue.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", duplicateCheck == 0);
                                    duplicateCheck++;
                                if (duplicateCheck == 100000) duplicateCheck = 0;
                            }
                            // Unlike the row scan, the duplicate loop does not test for
                            // cancellation, so once it starts it reads every duplicate group.
                            duplicateValue.Close();
                            duplicateValue = null;
                        }
                    }
                    // Closes the duplicate timing even when no query was run.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pnoml,Summary,Duplicates");
                }
            }
            // Reached whether or not the table exists, closing the phase opened at the start of
            // the method.
            HealthCheckerFeedback.LogPhaseEnd(); // pnoml
        }
    }
}
