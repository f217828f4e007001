/*
 * Validates the jwipr table of a FoxPro company database and reports each problem it finds through
 * HealthCheckerFeedback as an error or a warning. If the table exists, it reads the field names
 * once and builds lists of the fields that each per-row rule applies to. It then streams every
 * row, with RecNo() added as the first column, and runs not-empty, date-range, code-set and
 * numeric-range checks on each row. After that it runs a grouped query for repeated id values, and
 * a set of left-outer-join queries that find rows whose foreign keys match no parent row. Each
 * stage is gated by DoCheckRule, none starts once Result.ProcessCancelled is set, and all of it
 * sits between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
{
/// <summary>
/// Takes no arguments and returns nothing, so every result goes to HealthCheckerFeedback. It relies
/// on the class members Database, DoCheckRule and VariantBlankDate. When jwipr does not exist, only
/// the phase start and the phase end are logged, and no query runs.
/// </summary>
private void ValidateTable_jwipr()
{
    //Start Phase
    HealthCheckerFeedback.LogPhaseStart("Table jwipr", "jwipr", "Work in Progress");

    //Check if table exists
    if (Database.DoesTableExist("jwipr"))
    {
        //Build field lists
        var allFields = Database.GetAllFieldNames("jwipr", "");
        
        //notempty
        List<string> notempty = new List<string>();
        
        // Each of these lines adds a field to the not-empty list only when the IsNotNullOrEmpty
        // rule is enabled and the field is in the table. A field missing from the schema is
        // dropped without any report. If the rule is off, the list stays empty and the not-empty
        // loop inside the scan does nothing. jw_jclinid appears here but not in the everything
        // list, so the scan reads it only in this loop. Its only other use is the jcline relation
        // check further down.
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("id")) notempty.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_rate")) notempty.Add("jw_rate");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_csttype")) notempty.Add("jw_csttype");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_trtype")) notempty.Add("jw_trtype");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_qty")) notempty.Add("jw_qty");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_cstunit")) notempty.Add("jw_cstunit");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_value")) notempty.Add("jw_value");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_ohead")) notempty.Add("jw_ohead");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_year")) notempty.Add("jw_year");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_period")) notempty.Add("jw_period");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_wgper")) notempty.Add("jw_wgper");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_dcline")) notempty.Add("jw_dcline");
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmpty) && allFields.Contains("jw_jclinid")) notempty.Add("jw_jclinid");

        //notemptydates
        List<KeyValuePair<int, string>> notemptydates = new List<KeyValuePair<int, string>>();
        
        // The key stored with each date field is its position in allFields plus one, because the
        // scan query puts recno before *. Reader column 0 is therefore the record number, and
        // every table field moves one place to the right. For example, if datecreated is at index
        // 2 in allFields, the date check reads reader ordinal 3. Building these lists and the
        // everything list by column position rather than by name means the +1 must change if that
        // SELECT stops putting exactly one column ahead of *.
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmptyButIsDateField) && allFields.Contains("datecreated")) notemptydates.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("datecreated") + 1), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmptyButIsDateField) && allFields.Contains("datemodified")) notemptydates.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("datemodified") + 1), "datemodified"));
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmptyButIsDateField) && allFields.Contains("jw_trdate")) notemptydates.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_trdate") + 1), "jw_trdate"));
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmptyButIsDateField) && allFields.Contains("sq_crdate")) notemptydates.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("sq_crdate") + 1), "sq_crdate"));
        if (DoCheckRule(HealthCheckerRuleTypes.IsNotNullOrEmptyButIsDateField) && allFields.Contains("sq_amdate")) notemptydates.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("sq_amdate") + 1), "sq_amdate"));

        //everything
        List<KeyValuePair<int, string>> everything = new List<KeyValuePair<int, string>>();
        
        // Unlike the two lists above, entries here are not gated by a rule. Each case in the
        // switch further down checks its own rules per row, so a field present in the table is
        // always listed. The stored key uses the same +1 shift for the leading recno column. state
        // and jw_cstdoc appear here but not in the not-empty list, so their only emptiness test is
        // the one in the switch.
        if (allFields.Contains("id")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("id") + 1), "id"));
        if (allFields.Contains("datecreated")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("datecreated") + 1), "datecreated"));
        if (allFields.Contains("datemodified")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("datemodified") + 1), "datemodified"));
        if (allFields.Contains("state")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("state") + 1), "state"));
        if (allFields.Contains("jw_cstdoc")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_cstdoc") + 1), "jw_cstdoc"));
        if (allFields.Contains("jw_rate")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_rate") + 1), "jw_rate"));
        if (allFields.Contains("jw_csttype")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_csttype") + 1), "jw_csttype"));
        if (allFields.Contains("jw_trtype")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_trtype") + 1), "jw_trtype"));
        if (allFields.Contains("jw_qty")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_qty") + 1), "jw_qty"));
        if (allFields.Contains("jw_cstunit")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_cstunit") + 1), "jw_cstunit"));
        if (allFields.Contains("jw_value")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_value") + 1), "jw_value"));
        if (allFields.Contains("jw_ohead")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_ohead") + 1), "jw_ohead"));
        if (allFields.Contains("jw_year")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_year") + 1), "jw_year"));
        if (allFields.Contains("jw_period")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_period") + 1), "jw_period"));
        if (allFields.Contains("jw_wgper")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_wgper") + 1), "jw_wgper"));
        if (allFields.Contains("jw_dcline")) everything.Add(new KeyValuePair<int, string>((allFields.GetArrayIndex("jw_dcline") + 1), "jw_dcline"));

        //If there is any field to scan, load the data
        if (notempty.Count > 0 || notemptydates.Count > 0 || everything.Count > 0)
        {
            //Time to scan the data
            HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
            // This timing key must match the LogEndTime call after the scan exactly, so that the
            // feedback can pair the start with the end. The end time is logged even when the
            // reader comes back null, so a failed query still closes this timing entry.
            HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,Summary,Invalid values");

            //Load data
            OleDbDataReader sqlData = Database.GetDataReader("SELECT RecNo() as recno, * FROM jwipr", "jwipr", "");
            // A null reader skips the whole row scan and logs nothing for this stage except the
            // timing. The duplicate and relation checks below still run, because they open their
            // own readers.
            if (sqlData != null)
            {
                //Start checks
                int counter = 0;
                // Declared once for the whole scan, not once per row. It starts true, and every
                // check that logs a problem sets it to false. Only the first problem found in the
                // entire table passes true, and every later problem passes false. The date checks
                // are the exception: they always pass a literal true, whatever this flag holds.
                bool showValuesInError = true;
                // Counts how many progress messages have been sent, so that each batch message
                // shows a rising number: 1, 2, 3 and so on.
                int batchCounter = 0;
                // Shared across all rows and fields. It holds only the text of the most recent
                // value read in the not-empty loop, and each read replaces it.
                var cellValue = string.Empty;

                // The cancellation flag is tested before each row is read, so a cancel takes
                // effect at the next row boundary. The row being checked at that moment is
                // finished first, and then the loop stops and falls through to close the reader.
                while (!(HealthCheckerFeedback.Result.ProcessCancelled) && sqlData.Read())
                {
                    // Rebuilt for every row, so a field that failed to read on one row is still
                    // checked on the next row. It holds only the fields whose read threw
                    // InvalidOperationException in the not-empty loop. The switch below skips all
                    // of its checks for those fields on this row.
                    List<string> fieldsToSkip = new List<string>();

                    //ISNOTNULLOREMPTY
                    foreach (var fieldName in notempty)
                    {
                        try
                        {
                            // Reading by name and calling ToString makes the provider convert the
                            // stored value. This is where a value too large for its column shows
                            // up, as an exception instead of a result.
                            cellValue = sqlData[fieldName].ToString();
                        }
                        catch (InvalidOperationException ioe)
                        {
                            // The exception message is matched by its prefix so that a decimal
                            // overflow gets a plainer explanation in the log. Any other
                            // InvalidOperationException is reported with the provider's own
                            // message appended after 'Reason:'.
                            if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                HealthCheckerFeedback.LogTableError("jwipr", sqlData, "Cannot read value from 'jwipr." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", showValuesInError);
                            else
                                HealthCheckerFeedback.LogTableError("jwipr", sqlData, "Cannot read value from 'jwipr." + fieldName + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", showValuesInError);
                            //Add failed fields to be ommited in further validations
                            fieldsToSkip.Add(fieldName);
                            // The field was added to fieldsToSkip just before this line, so the
                            // switch below does not read the same unreadable value again on this
                            // row. That avoids a second exception and a second report for the same
                            // cell.
                            showValuesInError = false;
                        }
                        catch (Exception ex)
                        {
                            // Any other exception is logged with its message. Unlike the
                            // InvalidOperationException branch, the field is not added to
                            // fieldsToSkip, so the switch below still reads it on this row.
                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, "Cannot read value from 'jwipr." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", showValuesInError);
                            showValuesInError = false;
                        }

                        // Counts field reads in the not-empty loop, not rows. A progress message
                        // goes out each time the total reaches 100000, and then the count resets.
                        // For example, with all 13 not-empty fields enabled, the count reaches
                        // 99996 after 7692 rows, and the first batch message is sent during row
                        // 7693. If the not-empty list is empty, no batch message is ever sent.
                        counter++;
                        if (counter == 100000)
                        {
                            batchCounter++;
                            HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                            counter = 0;
                        }
                    }

                    //ISNOTNULLOREMPTYBUTISDATEFIELD
                    foreach (var kvp in notemptydates)
                    {
                        // Null dates are skipped here. This check only judges how old a date is,
                        // not whether it is present. Presence of datecreated and datemodified is
                        // checked separately in the switch.
                        if (!(sqlData.IsDBNull(kvp.Key)))
                        {
                            // Only years before 1899 are looked at further. A date in 1899 or
                            // later produces nothing from this check.
                            if (sqlData.GetDateTime(kvp.Key).Year < 1899)
                            {
                                DateTime invalidDate = sqlData.GetDateTime(kvp.Key);
                                // Splits old dates into two levels. A year before 1753 is logged
                                // as an error. A year from 1753 to 1898 is logged only as a
                                // suspect-date warning. For example, a date in 1752 gives an
                                // error, 1850 gives a warning, and 1900 gives nothing. Both
                                // messages format the date as dd/MM/yyyy.
                                if (invalidDate.Year < 1753) //Date before 01/01/1753
                                    HealthCheckerFeedback.LogTableError("jwipr", sqlData, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                else
                                    HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                            }
                        }
                    }

                    //SETUP SKIP WARNING FOR TABLES WITH STATUS
                    bool isSkipState = false;
                    // Without a state column, isSkipState stays false for every row. The value is
                    // compared as text against "2", so a null state never matches. Only rows whose
                    // state is exactly "2" turn the emptiness errors in the switch below into
                    // warnings.
                    if (allFields.Contains("state"))
                        if (sqlData["state"].ToString() == "2") //2 = SKIP
                            isSkipState = true;

                    //EVERYTHING
                    foreach (var kvp in everything)
                    {
                        // CHECK IF THIS FIELD IS AVAILABLE FOR CHECKING
                        if (!(fieldsToSkip.Contains(kvp.Value))) {
                            // Chooses the checks by field name. Every name that can be in the
                            // everything list has a case here, each ending in break. Inside a
                            // case, each rule is tested on its own, so one value can produce
                            // several reports on the same row.
                            switch (kvp.Value)
                            {
                                case "id":
                            // An id counts as empty when it is null or when GetDecimalSafe returns
                            // 0. Any other number, including a negative one, passes this check.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotEmptySQLNumericField))
                            {
                                if (sqlData.IsDBNull(kvp.Key) || sqlData.GetDecimalSafe(kvp.Key) == 0)
                                {
                                    // On a row whose state is 2, a missing id is reported as a
                                    // warning instead of an error. The message text is the same at
                                    // both levels.
                                    if (isSkipState)
                                        HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, "Field 'jwipr.id' value is empty but should have a value", "id", "Unique ID", showValuesInError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jwipr", sqlData, "Field 'jwipr.id' value is empty but should have a value", "id", "Unique ID", showValuesInError);

                                    // Clearing the flag here means every later problem in the
                                    // scan, on any row, is logged with false for this argument.
                                    showValuesInError = false;
                                }
                            }
                                break;
                                case "datecreated":
                            // Gated by the same IsNotEmptySQLNumericField rule as the numeric
                            // fields, even though this is a date. A datecreated value counts as
                            // empty when it is null or equal to VariantBlankDate. With isSkipState
                            // set, the report is a warning; otherwise it is an error.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotEmptySQLNumericField))
                            {
                                if (sqlData.IsDBNull(kvp.Key) || sqlData.GetDateTime(kvp.Key) == VariantBlankDate)
                                {
                                    if (isSkipState)
                                        HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, "Field 'jwipr.datecreated' value is empty but should have a value", "id", "Unique ID", showValuesInError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jwipr", sqlData, "Field 'jwipr.datecreated' value is empty but should have a value", "id", "Unique ID", showValuesInError);

                                    showValuesInError = false;
                                }
                            }
                                break;
                                case "datemodified":
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotEmptySQLNumericField))
                            {
                                // Uses the same emptiness test as datecreated: null, or equal to
                                // VariantBlankDate.
                                if (sqlData.IsDBNull(kvp.Key) || sqlData.GetDateTime(kvp.Key) == VariantBlankDate)
                                {
                                    if (isSkipState)
                                        HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, "Field 'jwipr.datemodified' value is empty but should have a value", "id", "Unique ID", showValuesInError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jwipr", sqlData, "Field 'jwipr.datemodified' value is empty but should have a value", "id", "Unique ID", showValuesInError);

                                    showValuesInError = false;
                                }
                            }
                                break;
                                case "state":
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotEmptySQLNumericField))
                            {
                                // state counts as empty when it is null or when GetInt16Safe
                                // returns 0. A row with state 2 has isSkipState set, but it is not
                                // empty by this test, so it is not reported here.
                                if (sqlData.IsDBNull(kvp.Key) || sqlData.GetInt16Safe(kvp.Key) == 0)
                                {
                                    if (isSkipState)
                                        HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, "Field 'jwipr.state' value is empty but should have a value", "id", "Unique ID", showValuesInError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jwipr", sqlData, "Field 'jwipr.state' value is empty but should have a value", "id", "Unique ID", showValuesInError);

                                    showValuesInError = false;
                                }
                            }
                                break;
                                case "jw_cstdoc":
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotEmptySQLNumericField))
                            {
                                // jw_cstdoc counts as empty when it is null or when GetStringSafe
                                // returns a zero-length string. This is the only string field with
                                // an emptiness check in this switch.
                                if (sqlData.IsDBNull(kvp.Key) || sqlData.GetStringSafe(kvp.Key) == "")
                                {
                                    if (isSkipState)
                                        HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, "Field 'jwipr.jw_cstdoc' value is empty but should have a value", "id", "Unique ID", showValuesInError);
                                    else
                                        HealthCheckerFeedback.LogTableError("jwipr", sqlData, "Field 'jwipr.jw_cstdoc' value is empty but should have a value", "id", "Unique ID", showValuesInError);

                                    showValuesInError = false;
                                }
                            }
                                break;
                                case "jw_rate":
                            // The numeric-range blocks below all follow the same pattern. Null
                            // values are skipped. A value of exactly 0 is never reported by a
                            // range check. The comparison is made by FieldValueIsLess or
                            // FieldValueIsGreater on the column itself, and val is used only in
                            // the message text.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -99;
                                    // Zero is skipped before the comparison, so a zero jw_rate is
                                    // never reported as out of range. Zero lies inside -99 to 999
                                    // anyway.
                                    if (val != 0)
                                    {
                                        // For example, a jw_rate of -150 is below -99 and is
                                        // logged as an error. A value of -99 is not below the
                                        // minimum and passes.
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_rate' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            // The upper limit for jw_rate is 999. A rate of 1200 is logged as an
                            // error, and 999 passes.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal maxValue = 999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_rate' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_csttype":
                            // Checks jw_csttype against a fixed set of codes. Anything outside the
                            // set is logged as a warning, not an error.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotInRange))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    // The accepted codes are 1 to 7, 11 to 13, and 21. Unlike the
                                    // range checks, this test does not skip zero, so a jw_csttype
                                    // of 0 is reported as an unrecognized code. For example, 8
                                    // gives a warning and 21 gives nothing. The message lists the
                                    // codes in text order, which is why 11 comes before 2.
                                    if ((val != 1 && val != 2 && val != 3 && val != 4 && val != 5 && val != 6 && val != 7 && val != 11 && val != 12 && val != 13 && val != 21))
                                    {
                                        //its value should be between 1 - 7, 11 - 13 and 21. 
                                        HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, "Unrecognized code '" + val.ToKeyDisplayText() + "' in field 'jwipr." + kvp.Value + "'. Recognized codes are '1, 11, 12, 13, 2, 21, 3, 4, 5, 6, 7'", "id", "Unique ID", showValuesInError);
                                        showValuesInError = false;
                                    }
                                }
                            }
                            // The range -9 to 99 is wider than the code set, so both tests can
                            // fire on the same row. For example, 150 gives an unrecognized-code
                            // warning and a greater-than-maximum error. A value of 50 gives only
                            // the warning.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -9;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_csttype' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal maxValue = 99;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_csttype' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_trtype":
                            // jw_trtype has its own code set, 1 to 6. As with jw_csttype, the code
                            // test runs before the range tests, and an unknown code is only a
                            // warning.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNotInRange))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    // A zero jw_trtype is outside the set, so it is reported here
                                    // even though the range checks skip zero.
                                    if ((val != 1 && val != 2 && val != 3 && val != 4 && val != 5 && val != 6))
                                    {
                                        //its value should be between 1 - 6. 
                                        HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, "Unrecognized code '" + val.ToKeyDisplayText() + "' in field 'jwipr." + kvp.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6'", "id", "Unique ID", showValuesInError);
                                        showValuesInError = false;
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    // With a minimum of 0 and zero skipped just below, only
                                    // negative values can reach the comparison. For example, -1
                                    // gives an unrecognized-code warning here and a
                                    // less-than-minimum error.
                                    decimal minValue;
                                    minValue = 0;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_trtype' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    // Values 7, 8 and 9 fall inside this maximum but outside the
                                    // code set 1 to 6. Such a value, for example 8, gets only the
                                    // unrecognized-code warning. Values of 10 or more get both the
                                    // warning and the error.
                                    const decimal maxValue = 9;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_trtype' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_qty":
                            // jw_qty has a lopsided range, from -999999999 (nine digits) up to
                            // 9999999999 (ten digits). Values outside it are logged as errors.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -999999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_qty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    // 9999999999 is too large for int. Assigning it to a decimal
                                    // constant is still valid, because the literal is typed as
                                    // long and converts implicitly.
                                    const decimal maxValue = 9999999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_qty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_cstunit":
                            // Unlike the fields above, jw_cstunit, jw_value and jw_ohead report
                            // out-of-range values as warnings, and their messages speak of an
                            // expected range instead of an allowed one.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -9999999999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            // For example, a jw_cstunit of -10000000000000, which
                                            // has 14 digits, is below the 13-digit minimum and
                                            // gives a warning. A value of -9999999999999 passes.
                                            HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, string.Format("Field 'jwipr.jw_cstunit' value '{0}' is less than the expected minimum value '-9999999999999' for this field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal maxValue = 99999999999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, string.Format("Field 'jwipr.jw_cstunit' value '{0}' is greater than the expected maximum value '99999999999999' for this field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_value":
                            // jw_value and jw_ohead share the range -999999999999 (12 digits) to
                            // 9999999999999 (13 digits). In both fields, a value outside it gives
                            // a warning.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -999999999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, string.Format("Field 'jwipr.jw_value' value '{0}' is less than the expected minimum value '-999999999999' for this field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal maxValue = 9999999999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, string.Format("Field 'jwipr.jw_value' value '{0}' is greater than the expected maximum value '9999999999999' for this field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_ohead":
                            // Same limits and warning level as jw_value. Only the field name in
                            // the message changes.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -999999999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, string.Format("Field 'jwipr.jw_ohead' value '{0}' is less than the expected minimum value '-999999999999' for this field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal maxValue = 9999999999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableWarning("jwipr", sqlData, string.Format("Field 'jwipr.jw_ohead' value '{0}' is greater than the expected maximum value '9999999999999' for this field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_year":
                            // jw_year is checked against -999 to 9999, and a value outside it is
                            // an error. A year of 0 is not reported, because zero is skipped
                            // before the comparison.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_year' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal maxValue = 9999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_year' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_period":
                            // jw_period and jw_wgper both use the range -9 to 99, and both report
                            // errors. For example, a jw_period of 100 gives an error, and 12
                            // passes.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -9;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_period' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal maxValue = 99;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_period' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_wgper":
                            // Same range and error level as jw_period.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -9;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_wgper' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal maxValue = 99;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_wgper' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                                case "jw_dcline":
                            // jw_dcline is checked against -999999 to 9999999, and a value outside
                            // it is an error. It is the last case in the switch.
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberLessThanMinimum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal minValue = -999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsLess(kvp.Key, minValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_dcline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                            if (DoCheckRule(HealthCheckerRuleTypes.IsNumberGreaterThanMaximum))
                            {
                                if (!(sqlData.IsDBNull(kvp.Key)))
                                {
                                    decimal val = sqlData.GetDecimalSafe(kvp.Key);
                                    const decimal maxValue = 9999999;
                                    if (val != 0)
                                    {
                                        if (sqlData.FieldValueIsGreater(kvp.Key, maxValue))
                                        {
                                            HealthCheckerFeedback.LogTableError("jwipr", sqlData, string.Format("Field 'jwipr.jw_dcline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", val), "id", "Unique ID", showValuesInError);
                                            showValuesInError = false;
                                        }
                                    }
                                }
                            }
                                break;
                            }
                        }
                    }
                }
                // The scan reader is closed before the duplicate and relation stages open their
                // own readers. Setting it to null afterwards means the variable no longer refers
                // to the closed reader.
                sqlData.Close();
                sqlData = null;
            }
            
            // Closes the invalid-values timing entry. This line runs only when at least one of the
            // three field lists was non-empty, the same condition under which the start time was
            // logged.
            HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,Summary,Invalid values");
        }

        // The duplicate check does not depend on the scan above. It runs when the ShouldBeUnique
        // rule is on, even if the scan was skipped or its reader was null.
        if (DoCheckRule(HealthCheckerRuleTypes.ShouldBeUnique))
        {
            //Time to scan the data
            HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,Summary,Duplicates");

            //Check for duplicates (Primary Key Field)
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                // Only id is checked for uniqueness. If the table has no id column, the timing
                // entry is still logged, but no query runs.
                if (allFields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    
                    //Build Query
                    OleDbDataReader sqlDup = Database.GetDataReader("SELECT id, count(*) FROM jwipr GROUP BY id HAVING count(*) > 1", "jwipr", "");
                    // Each row the query returns is one id value that appears more than once,
                    // together with its count. A value repeated five times therefore gives one
                    // report, not five.
                    if (sqlDup != null)
                    {
                        int count = 0;
                        while (sqlDup.Read())
                        {
                            // The last argument is true for the first duplicate reported and for
                            // every 100000th one after that: the 1st, the 100001st, and so on.
                            // Every report in between passes false.
                            HealthCheckerFeedback.LogTableError("jwipr", sqlDup, "Duplicate values '" + sqlDup.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);
                            
                            count++;
                            // Resetting at 100000 keeps the counter bounded, and it makes the
                            // 100001st report pass true again.
                            if (count == 100000) count = 0;
                        }
                        sqlDup.Close();
                        sqlDup = null;
                    }
                }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,Summary,Duplicates");
        }
        
        //Check for orphaned records
        if (DoCheckRule(HealthCheckerRuleTypes.ShouldRelateToParent))
        {
            //ON jwipr.jw_ccode=jccost.jo_ccode AND jwipr.jw_rate=jccost.jo_rate
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                // Each relation block below is skipped when cancellation is set or when jwipr
                // lacks the foreign-key fields. When it is skipped, no timing entry is logged for
                // that parent table.
                if (allFields.Contains("jw_ccode") && allFields.Contains("jw_rate"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,jccost,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    // The parent table's fields are checked before any query is built, so a join
                    // is never attempted on a column that is not there. If the parent lacks its
                    // key fields, the start and end times are still logged, with nothing reported
                    // in between.
                    var allFieldsParent = Database.GetAllFieldNames("jccost", "jwipr");
                    if (allFieldsParent.Contains("jo_ccode") && allFieldsParent.Contains("jo_rate"))
                    {
                        // The left outer join keeps every jwipr row. When no jccost row matches
                        // both jw_ccode and jw_rate, the parent columns come back null, and IsNull
                        // keeps only those rows. The OR filter leaves out rows where jw_ccode is
                        // blank and jw_rate is 0, so a row with either key filled in is still
                        // checked.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN jccost parent on child.jw_ccode == parent.jo_ccode and child.jw_rate == parent.jo_rate where IsNull(parent.jo_ccode) and (child.jw_ccode != \"\" or child.jw_rate != 0) ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                // Composite keys are shown as their parts joined with "|", in the
                                // same order as the join: code first, then rate.
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'jccost' for foreign key '" + sqlParent["jw_ccode"].ToKeyDisplayText() + "|" + sqlParent["jw_rate"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,jccost,Orphans");
                }
            }
            //ON jwipr.jw_cstdoc=jchead.jh_cstdoc AND jwipr.jw_phase=jchead.jh_phase
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_cstdoc") && allFields.Contains("jw_phase"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,jchead,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("jchead", "jwipr");
                    if (allFieldsParent.Contains("jh_cstdoc") && allFieldsParent.Contains("jh_phase"))
                    {
                        // Here the join compares jw_cstdoc+jw_phase against jh_cstdoc+jh_phase as
                        // one joined string, instead of matching each field on its own. A row is
                        // checked when either part is non-blank.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN jchead parent on child.jw_cstdoc+child.jw_phase == parent.jh_cstdoc+parent.jh_phase where IsNull(parent.jh_cstdoc) and (child.jw_cstdoc != \"\" or child.jw_phase != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'jchead' for foreign key '" + sqlParent["jw_cstdoc"].ToKeyDisplayText() + "|" + sqlParent["jw_phase"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }

                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,jchead,Orphans");
                }
            }
            //ON jwipr.jw_pcode=ppurch.pp_acode
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_pcode"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,ppurch,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("ppurch", "jwipr");
                    if (allFieldsParent.Contains("pp_acode"))
                    {
                        // Single-field relations like this one take only rows whose jw_pcode is
                        // not blank and has no matching pp_acode in ppurch. Each such row gives
                        // one error.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN ppurch parent on child.jw_pcode == parent.pp_acode where IsNull(parent.pp_acode) and (child.jw_pcode != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + sqlParent["jw_pcode"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,ppurch,Orphans");
                }
            }
            //ON jwipr.jw_placc=pname.pn_account
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_placc"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,pname,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("pname", "jwipr");
                    if (allFieldsParent.Contains("pn_account"))
                    {
                        // Same pattern for the P/L account: every non-blank jw_placc must exist as
                        // pn_account in pname.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN pname parent on child.jw_placc == parent.pn_account where IsNull(parent.pn_account) and (child.jw_placc != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + sqlParent["jw_placc"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,pname,Orphans");
                }
            }
            //ON jwipr.jw_scode=ssale.ss_acode
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_scode"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,ssale,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("ssale", "jwipr");
                    if (allFieldsParent.Contains("ss_acode"))
                    {
                        // Same pattern: every non-blank jw_scode must exist as ss_acode in ssale.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN ssale parent on child.jw_scode == parent.ss_acode where IsNull(parent.ss_acode) and (child.jw_scode != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + sqlParent["jw_scode"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,ssale,Orphans");
                }
            }
            //ON jwipr.jw_stref=cname.cn_ref
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_stref"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,cname,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("cname", "jwipr");
                    if (allFieldsParent.Contains("cn_ref"))
                    {
                        // jw_stref is checked alone against cname here. It is checked again
                        // further down, paired with jw_stwh, against cstwh.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN cname parent on child.jw_stref == parent.cn_ref where IsNull(parent.cn_ref) and (child.jw_stref != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + sqlParent["jw_stref"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,cname,Orphans");
                }
            }
            //ON jwipr.jw_stwh=cware.cw_code
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_stwh"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,cware,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("cware", "jwipr");
                    if (allFieldsParent.Contains("cw_code"))
                    {
                        // Same pattern: every non-blank jw_stwh must exist as cw_code in cware. It
                        // is also part of the cstwh pair check further down.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN cware parent on child.jw_stwh == parent.cw_code where IsNull(parent.cw_code) and (child.jw_stwh != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + sqlParent["jw_stwh"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,cware,Orphans");
                }
            }
            //ON jwipr.jw_subcnt=jscon.js_subcnt
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_subcnt"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,jscon,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("jscon", "jwipr");
                    if (allFieldsParent.Contains("js_subcnt"))
                    {
                        // Same pattern: every non-blank jw_subcnt must exist as js_subcnt in
                        // jscon.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN jscon parent on child.jw_subcnt == parent.js_subcnt where IsNull(parent.js_subcnt) and (child.jw_subcnt != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'jscon' for foreign key '" + sqlParent["jw_subcnt"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,jscon,Orphans");
                }
            }
            //ON jwipr.jw_wgemp=wname.wn_ref
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_wgemp"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,wname,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("wname", "jwipr");
                    if (allFieldsParent.Contains("wn_ref"))
                    {
                        // Same pattern: every non-blank jw_wgemp must exist as wn_ref in wname.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN wname parent on child.jw_wgemp == parent.wn_ref where IsNull(parent.wn_ref) and (child.jw_wgemp != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + sqlParent["jw_wgemp"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,wname,Orphans");
                }
            }
            //ON jwipr.jw_wgpay=wpayd.wy_cde
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_wgpay"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,wpayd,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("wpayd", "jwipr");
                    if (allFieldsParent.Contains("wy_cde"))
                    {
                        // Same pattern: every non-blank jw_wgpay must exist as wy_cde in wpayd.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN wpayd parent on child.jw_wgpay == parent.wy_cde where IsNull(parent.wy_cde) and (child.jw_wgpay != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'wpayd' for foreign key '" + sqlParent["jw_wgpay"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,wpayd,Orphans");
                }
            }
            //ON jwipr.jw_jclinid=jcline.id
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_jclinid"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,jcline,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("jcline", "jwipr");
                    if (allFieldsParent.Contains("id"))
                    {
                        // The key here is numeric, so rows are left out when jw_jclinid equals 0
                        // instead of when it is a blank string. The parent column matched is
                        // jcline.id.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN jcline parent on child.jw_jclinid == parent.id where IsNull(parent.id) and (child.jw_jclinid != 0) ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'jcline' for foreign key '" + sqlParent["jw_jclinid"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,jcline,Orphans");
                }
            }
            //ON jwipr.jw_stref=cstwh.cs_ref AND jwipr.jw_stwh=cstwh.cs_whar
            if (!(HealthCheckerFeedback.Result.ProcessCancelled))
            {
                if (allFields.Contains("jw_stref") && allFields.Contains("jw_stwh"))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jwipr,cstwh,Orphans");

                    HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                    var allFieldsParent = Database.GetAllFieldNames("cstwh", "jwipr");
                    if (allFieldsParent.Contains("cs_ref") && allFieldsParent.Contains("cs_whar"))
                    {
                        // Unlike the jccost and jchead checks, this filter uses AND. A row is
                        // checked only when both jw_stref and jw_stwh are non-blank. The pair is
                        // matched as one joined string against cs_ref+cs_whar.
                        OleDbDataReader sqlParent = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jwipr child LEFT OUTER JOIN cstwh parent on child.jw_stref+child.jw_stwh == parent.cs_ref+parent.cs_whar where IsNull(parent.cs_ref) and (child.jw_stref != \"\" and child.jw_stwh != \"\") ", "jwipr", "");
                        if (sqlParent != null)
                        {
                            int count = 0;
                            while (sqlParent.Read())
                            {
                                // The report shows the stock reference and the warehouse joined
                                // with "|", in the same order as the join.
                                HealthCheckerFeedback.LogTableError("jwipr", sqlParent, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + sqlParent["jw_stref"].ToKeyDisplayText() + "|" + sqlParent["jw_stwh"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);

                                count++;
                                if (count == 100000) count = 0;
                            }
                            sqlParent.Close();
                            sqlParent = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,cstwh,Orphans");
                }
            }

            // Logged once after all the relation blocks, when the ShouldRelateToParent rule is on,
            // whether or not any single relation query ran.
            HealthCheckerFeedback.LogEndTime("DHC.Table.jwipr,Orphans");
        }
    }

    //End Phase
    HealthCheckerFeedback.LogPhaseEnd();
}
}
}
