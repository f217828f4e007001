/*
 * Scans the sequser table of a FoxPro system database over OLE DB and reports bad or suspect
 * values through HealthCheckerFeedback, identifying each bad record by its id.
 * ValidateTable_sequser first reads the table's field names and puts each expected field that
 * exists into up to three lists, some of them only when the matching rule is enabled through
 * DoCheckRule. One forward pass over every record then tests the listed fields. A second query,
 * grouped by id, reports duplicate ids. Phase start and end messages wrap the whole method, and
 * timing start and end marks wrap each pass; the code keeps these pairs balanced even when a
 * reader cannot be opened or the run is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Returns nothing; every finding goes out through HealthCheckerFeedback as an error or a
        /// warning. Errors are used for unreadable values, empty required fields, out-of-range
        /// numbers, dates before 1753 and duplicate ids. Warnings are used for unrecognized codes,
        /// old but possible dates, and empty required fields on records whose state is "2".
        /// </summary>
        private void ValidateTable_sequser()
        {
            // The phase start is logged before the table is looked up, so a missing table still
            // produces a start and end pair with nothing logged between them.
            HealthCheckerFeedback.LogPhaseStart("Table sequser", "sequser", "User Controls");
            // When the table does not exist, the method skips straight to LogPhaseEnd without
            // reporting anything.
            if (Database.DoesTableExist("sequser"))
            {
                // The order of this array matters, because each field's position in it is later
                // turned into a reader ordinal. Enumerable.Contains on strings compares exactly
                // and is case-sensitive, so a field returned as "ID" would not match "id" and
                // would not be checked.
                String[] foxproFields = Database.GetAllFieldNames("sequser", "");
                // Holds field names, not ordinals. Each listed field is read by name as a string
                // on every record, only to find values the provider cannot convert. All ten
                // entries depend on the DatabaseReadable rule, so with that rule off the list
                // stays empty and no read test runs.
                List<String> validateAllowedValues = new List<String>();
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("id")) validateAllowedValues.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("count1")) validateAllowedValues.Add("count1");
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("count2")) validateAllowedValues.Add("count2");
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("backdrops")) validateAllowedValues.Add("backdrops");
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("backdropv")) validateAllowedValues.Add("backdropv");
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("navexpanded")) validateAllowedValues.Add("navexpanded");
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("toolbarsize")) validateAllowedValues.Add("toolbarsize");
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("vercheck")) validateAllowedValues.Add("vercheck");
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("spmaccess")) validateAllowedValues.Add("spmaccess");
                if (DoCheckRule(HealthCheckerRuleTypes.DatabaseReadable) && foxproFields.Contains("soprptch")) validateAllowedValues.Add("soprptch");
                // Each pair is (reader ordinal, field name). The +1 is needed because the scan
                // query puts recno in front of the table's columns, so recno is ordinal 0. A field
                // at index 4 in foxproFields is therefore read at ordinal 5. This only works if
                // "*" returns the columns in the same order as GetAllFieldNames.
                List<KeyValuePair<Int32, String>> validateValidDateRange = new List<KeyValuePair<Int32, String>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && foxproFields.Contains("datecreated")) validateValidDateRange.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && foxproFields.Contains("datemodified")) validateValidDateRange.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && foxproFields.Contains("lastverch")) validateValidDateRange.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("lastverch") + 1, "lastverch"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && foxproFields.Contains("pwexpdate")) validateValidDateRange.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("pwexpdate") + 1, "pwexpdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && foxproFields.Contains("lastbslfw")) validateValidDateRange.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("lastbslfw") + 1, "lastbslfw"));
                // Unlike the other two lists, entries here are not gated by any rule when the list
                // is built. Every expected field that exists is added, and the switch in the scan
                // decides which rule applies to it: not-empty, range, or allowed codes. state and
                // sopstatus are checked here even though they are not in the read-test list.
                List<KeyValuePair<Int32, String>> validateNotEmpty = new List<KeyValuePair<Int32, String>>();
                if (foxproFields.Contains("id")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("id") + 1, "id"));
                if (foxproFields.Contains("datecreated")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (foxproFields.Contains("datemodified")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (foxproFields.Contains("state")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("state") + 1, "state"));
                if (foxproFields.Contains("count1")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("count1") + 1, "count1"));
                if (foxproFields.Contains("count2")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("count2") + 1, "count2"));
                if (foxproFields.Contains("sopstatus")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("sopstatus") + 1, "sopstatus"));
                if (foxproFields.Contains("backdrops")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("backdrops") + 1, "backdrops"));
                if (foxproFields.Contains("backdropv")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("backdropv") + 1, "backdropv"));
                if (foxproFields.Contains("navexpanded")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("navexpanded") + 1, "navexpanded"));
                if (foxproFields.Contains("toolbarsize")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("toolbarsize") + 1, "toolbarsize"));
                if (foxproFields.Contains("vercheck")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("vercheck") + 1, "vercheck"));
                if (foxproFields.Contains("spmaccess")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("spmaccess") + 1, "spmaccess"));
                if (foxproFields.Contains("soprptch")) validateNotEmpty.Add(new KeyValuePair<Int32, String>(foxproFields.GetArrayIndex("soprptch") + 1, "soprptch"));
                // Because validateNotEmpty has no rule gate, the presence of any of its fields is
                // enough to start the scan. If every rule is off, each record is still read, but
                // the switch logs nothing.
                if (validateAllowedValues.Count > 0 || validateValidDateRange.Count > 0 || validateNotEmpty.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the LogEndTime call after the scan so the timing pair
                    // closes.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequser,Summary,Invalid values");
                    // RecNo() is the FoxPro record number function, aliased as recno. Placing it
                    // first is what shifts every table column one ordinal to the right, which is
                    // why the lists above add 1.
                    OleDbDataReader foxproDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sequser", "sequser", "");
                    // If no reader is returned, the scan is skipped without a message, but the end
                    // time below is still logged.
                    if (foxproDataReader != null)
                    {
                        // Counts field reads in the read test, not records. The batch message
                        // therefore depends on how many fields are in validateAllowedValues.
                        Int32 interimLogIntervals = 0;
                        // This flag is shared by every check in the scan and is never reset per
                        // record. It is passed as true only until the first problem is logged, and
                        // is false for every later one.
                        Boolean logTableReadableError = true;
                        Int32 foxproDebugLogBatch = 0;
                        String getFieldValueAsString = String.Empty; // Declared here to protect Exception handler when an error is reported
                        // Cancellation is checked before each Read. A cancel therefore lets the
                        // current record finish all its checks and then stops, and the reader is
                        // still closed afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && foxproDataReader.Read())
                        {
                            // Rebuilt for every record, so a read failure on one record does not
                            // suppress that field's checks on the next record.
                            List<String> invalidFoxproFields = new List<String>();
                            // The value read here is not tested against anything. The read itself
                            // is the test, because the provider throws when it cannot convert the
                            // stored value.
                            foreach (String test in validateAllowedValues)
                            {
                                try
                                {
                                    // A null field becomes an empty string through
                                    // DBNull.ToString(), so nulls do not throw here and are not
                                    // reported as unreadable.
                                    getFieldValueAsString = foxproDataReader[test].ToString();
                                }
                                catch (InvalidOperationException exception)
                                {
                                    // This message prefix marks a decimal the provider could not
                                    // convert, which the report explains as a value too large for
                                    // the field. Any other InvalidOperationException is reported
                                    // with its own message.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Cannot read value from 'sequser." + test + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", logTableReadableError);
                                    else
                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Cannot read value from 'sequser." + test + "'. Reason: " + exception.Message + ".", "id", "Unique ID", logTableReadableError);
                                    // Marks the field so the switch below does not read it again
                                    // for this record.
                                    invalidFoxproFields.Add(test);
                                    // After the first reported problem, later reports in this scan
                                    // receive false for this argument.
                                    logTableReadableError = false;
                                }
                                catch (Exception e)
                                {
                                    // Unlike the branch above, this branch does not add the field
                                    // to invalidFoxproFields, so the switch still reads the field
                                    // on this record.
                                    HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Cannot read value from 'sequser." + test + "'. Reason: " + e.Message + ".", "id", "Unique ID", logTableReadableError);
                                    logTableReadableError = false;
                                }
                                // The counter sits inside the field loop. With ten listed fields,
                                // the batch message appears every 10,000 records; with one listed
                                // field, every 100,000 records.
                                interimLogIntervals++;
                                if (interimLogIntervals == 100000)
                                {
                                    foxproDebugLogBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", foxproDebugLogBatch));
                                    interimLogIntervals = 0;
                                }
                            }
                            // Date checks do not consult invalidFoxproFields and always pass true
                            // as the final logging argument, regardless of logTableReadableError.
                            foreach (KeyValuePair<Int32, String> test in validateValidDateRange)
                            {
                                // Null dates are skipped because IsDBNull is tested first and &&
                                // short-circuits. Any date in year 1899 or later passes without
                                // comment.
                                if (!foxproDataReader.IsDBNull(test.Key) && foxproDataReader.GetDateTime(test.Key).Year < 1899)
                                {
                                    // The value is read a second time for the message, using the
                                    // day/month/year format.
                                    DateTime displayDate = foxproDataReader.GetDateTime(test.Key);
                                    // For example, 31/12/1752 is logged as an error, 01/01/1753
                                    // and 15/06/1898 are logged as warnings, and 01/01/1899 is not
                                    // reported.
                                    if (displayDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Invalid date '" + displayDate.ToString("dd/MM/yyyy") + "' in field '" + test.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Suspect date '" + displayDate.ToString("dd/MM/yyyy") + "' in field '" + test.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Computed once per record, before the switch, by comparing the string
                            // form of state with "2". It only decides between a warning and an
                            // error in the id, datecreated, datemodified and state empty checks.
                            // Range and code checks are not affected.
                            Boolean soprecstateUpstate = (foxproFields.Contains("state") && foxproDataReader["state"].ToString() == "2");
                            // Fields are visited in the order they were added. Each field goes to
                            // exactly one case below.
                            foreach (KeyValuePair<Int32, String> test in validateNotEmpty)
                            {
                                // A field that threw InvalidOperationException in the read test on
                                // this record is skipped entirely for this record.
                                if (!invalidFoxproFields.Contains(test.Value))
                                {
                                    switch (test.Value)
                                    {
                                        case "id":
                                            // && binds tighter than ||, so this reads as null OR
                                            // (zero AND not a pre-migration check). A null id is
                                            // always flagged; a zero id is flagged only outside a
                                            // pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && (foxproDataReader.IsDBNull(test.Key) || foxproDataReader.GetDecimalSafe(test.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (soprecstateUpstate) HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Field 'sequser.id' value is empty but should have a value", "id", "Unique ID", logTableReadableError);
                                                else HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.id' value is empty but should have a value", "id", "Unique ID", logTableReadableError);
                                                // Cleared whether a warning or an error was logged,
                                                // so later problems in the scan get false.
                                                logTableReadableError = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is null or exactly
                                            // equal to VariantBlankDate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && (foxproDataReader.IsDBNull(test.Key) || foxproDataReader.GetDateTime(test.Key) == VariantBlankDate))
                                            {
                                                if (soprecstateUpstate) HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Field 'sequser.datecreated' value is empty but should have a value", "id", "Unique ID", logTableReadableError);
                                                else HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.datecreated' value is empty but should have a value", "id", "Unique ID", logTableReadableError);
                                                logTableReadableError = false;
                                            }
                                            break;
                                        case "datemodified":
                                            // Uses the same empty test as datecreated: null, or
                                            // equal to VariantBlankDate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && (foxproDataReader.IsDBNull(test.Key) || foxproDataReader.GetDateTime(test.Key) == VariantBlankDate))
                                            {
                                                if (soprecstateUpstate) HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Field 'sequser.datemodified' value is empty but should have a value", "id", "Unique ID", logTableReadableError);
                                                else HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.datemodified' value is empty but should have a value", "id", "Unique ID", logTableReadableError);
                                                logTableReadableError = false;
                                            }
                                            break;
                                        case "state":
                                            // state is read as Int16. A null value or zero counts
                                            // as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NotNull) && (foxproDataReader.IsDBNull(test.Key) || foxproDataReader.GetInt16Safe(test.Key) == 0))
                                            {
                                                if (soprecstateUpstate) HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Field 'sequser.state' value is empty but should have a value", "id", "Unique ID", logTableReadableError);
                                                else HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.state' value is empty but should have a value", "id", "Unique ID", logTableReadableError);
                                                logTableReadableError = false;
                                            }
                                            break;
                                        case "count1":
                                            // Zero is excluded before the range comparison, so a
                                            // zero value never reaches FieldValueIsLess. The limit
                                            // test is done by FieldValueIsLess, while the message
                                            // shows the GetDecimalSafe value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    // Each rule block reads the value again on its own,
                                                    // so the minimum and maximum checks do not depend on
                                                    // each other.
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_minValue = -9999m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsLess(test.Key, rule_minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.count1' value '" + getFieldValueAsDecimal + "' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            // The maximum check runs even when the minimum check
                                            // above has already reported the same field.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_maxValue = 99999m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsGreater(test.Key, rule_maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.count1' value '" + getFieldValueAsDecimal + "' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "count2":
                                            // count2 uses the same limits as count1: a minimum of
                                            // -9999 and a maximum of 99999, with zero exempt from
                                            // both.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_minValue = -9999m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsLess(test.Key, rule_minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.count2' value '" + getFieldValueAsDecimal + "' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_maxValue = 99999m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsGreater(test.Key, rule_maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.count2' value '" + getFieldValueAsDecimal + "' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "sopstatus":
                                            // sopstatus is only checked against its code list; it
                                            // has no range check. Null values are skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    String fieldValueAsString = foxproDataReader.GetStringSafe(test.Key);
                                                    // The C# string != operator compares ordinally and
                                                    // is case-sensitive, so "c" or "U " with a trailing
                                                    // space would be reported as unrecognized.
                                                    if (fieldValueAsString != "U" && fieldValueAsString != "Q" && fieldValueAsString != "P" &&
                                                        fieldValueAsString != "O" && fieldValueAsString != "D" && fieldValueAsString != "I" &&
                                                        fieldValueAsString != "C")
                                                    {
                                                        // An unrecognized code is only a warning. The value
                                                        // goes through ToKeyDisplayText before it is shown.
                                                        HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Unrecognized code '" + fieldValueAsString.ToKeyDisplayText() + "' in field 'sequser." + test.Value + "'. Recognized codes are 'C, D, I, O, P, Q, U'", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "backdrops":
                                            // backdrops gets both a code check and a range check.
                                            // For example, 5 gives one warning (unrecognized code)
                                            // but no range error, and 12 gives both the warning
                                            // and the maximum error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    // Zero counts as a recognized code here, so a zero
                                                    // value produces no report from any of the three
                                                    // checks.
                                                    if (getFieldValueAsDecimal != 0 && getFieldValueAsDecimal != 1 && getFieldValueAsDecimal != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Unrecognized code '" + getFieldValueAsDecimal.ToKeyDisplayText() + "' in field 'sequser." + test.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_minValue = 0m;
                                                    // With a minimum of 0 and zero exempt, only negative
                                                    // values are reported here.
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsLess(test.Key, rule_minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.backdrops' value '" + getFieldValueAsDecimal + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_maxValue = 9m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsGreater(test.Key, rule_maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.backdrops' value '" + getFieldValueAsDecimal + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "backdropv":
                                            // backdropv is checked exactly like backdrops: codes
                                            // 0, 1 and 2, and a range of 0 to 9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    if (getFieldValueAsDecimal != 0 && getFieldValueAsDecimal != 1 && getFieldValueAsDecimal != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Unrecognized code '" + getFieldValueAsDecimal.ToKeyDisplayText() + "' in field 'sequser." + test.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_minValue = 0m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsLess(test.Key, rule_minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.backdropv' value '" + getFieldValueAsDecimal + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_maxValue = 9m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsGreater(test.Key, rule_maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.backdropv' value '" + getFieldValueAsDecimal + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "navexpanded":
                                            // navexpanded has no code list, only a range of -9 to
                                            // 99 with zero exempt. For example, -10 or 100 is
                                            // reported as an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_minValue = -9m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsLess(test.Key, rule_minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.navexpanded' value '" + getFieldValueAsDecimal + "' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_maxValue = 99m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsGreater(test.Key, rule_maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.navexpanded' value '" + getFieldValueAsDecimal + "' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "toolbarsize":
                                            // Unlike backdrops, zero is not in the code list here,
                                            // so a zero toolbarsize is reported as an unrecognized
                                            // code even though the range checks below exempt it.
                                            // For example, 0 or 3 gives a warning only, and 10
                                            // gives a warning and an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    if (getFieldValueAsDecimal != 1 && getFieldValueAsDecimal != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Unrecognized code '" + getFieldValueAsDecimal.ToKeyDisplayText() + "' in field 'sequser." + test.Value + "'. Recognized codes are '1, 2'", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    // The int literal is converted to Decimal
                                                    // implicitly, so this behaves the same as 0m.
                                                    Decimal rule_minValue = 0;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsLess(test.Key, rule_minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.toolbarsize' value '" + getFieldValueAsDecimal + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_maxValue = 9;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsGreater(test.Key, rule_maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.toolbarsize' value '" + getFieldValueAsDecimal + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "vercheck":
                                            // The codes are 1 to 5 and zero is not one of them.
                                            // For example, 0 or 7 gives a warning only, and 12
                                            // gives both a warning and a maximum error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    if (getFieldValueAsDecimal != 1 && getFieldValueAsDecimal != 2 && getFieldValueAsDecimal != 3 && getFieldValueAsDecimal != 4 && getFieldValueAsDecimal != 5)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Unrecognized code '" + getFieldValueAsDecimal.ToKeyDisplayText() + "' in field 'sequser." + test.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_minValue = 0m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsLess(test.Key, rule_minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.vercheck' value '" + getFieldValueAsDecimal + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_maxValue = 9m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsGreater(test.Key, rule_maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.vercheck' value '" + getFieldValueAsDecimal + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "spmaccess":
                                            // spmaccess has no code list, only a range of -9 to 99
                                            // with zero exempt.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_minValue = -9m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsLess(test.Key, rule_minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.spmaccess' value '" + getFieldValueAsDecimal + "' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    // The local named spmaccess holds the maximum limit
                                                    // of 99 used in the comparison below.
                                                    Decimal spmaccess = 99m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsGreater(test.Key, spmaccess))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.spmaccess' value '" + getFieldValueAsDecimal + "' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "soprptch":
                                            // Codes 0 to 3 are recognized, and the range is 0 to
                                            // 9. For example, 4 gives a warning only, and 10 gives
                                            // both a warning and an error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowedValues))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    if (getFieldValueAsDecimal != 0 && getFieldValueAsDecimal != 1 && getFieldValueAsDecimal != 2 && getFieldValueAsDecimal != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", foxproDataReader, "Unrecognized code '" + getFieldValueAsDecimal.ToKeyDisplayText() + "' in field 'sequser." + test.Value + "'. Recognized codes are '0, 1, 2, 3'", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMinimum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_minValue = 0m;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsLess(test.Key, rule_minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.soprptch' value '" + getFieldValueAsDecimal + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeMaximum))
                                            {
                                                if (!foxproDataReader.IsDBNull(test.Key))
                                                {
                                                    Decimal getFieldValueAsDecimal = foxproDataReader.GetDecimalSafe(test.Key);
                                                    Decimal rule_maxValue = 9;
                                                    if (getFieldValueAsDecimal != 0 && foxproDataReader.FieldValueIsGreater(test.Key, rule_maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Field 'sequser.soprptch' value '" + getFieldValueAsDecimal + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", logTableReadableError);
                                                        logTableReadableError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Reached whether the loop ended at the last record or by cancellation.
                        foxproDataReader.Close();
                        foxproDataReader = null;
                    }
                    // Logged even when no reader was returned, which keeps the timing pair
                    // balanced.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequser,Summary,Invalid values");
                }
                // The duplicate check does not depend on the value scan; it runs whenever the
                // Unique rule is enabled, even if the scan above was skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Unique))
                {
                    // The start and end marks are logged even when the condition below skips the
                    // query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequser,Summary,Duplicates");
                    // Skipped if the run was cancelled, during a pre-migration check, or when the
                    // table has no id field.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && foxproFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once. For example,
                        // three records with id 5 produce a single row for id 5.
                        OleDbDataReader foxproDataReader = Database.GetDataReader("SELECT id, count(*) FROM sequser GROUP BY id HAVING count(*) > 1", "sequser", "");
                        if (foxproDataReader != null)
                        {
                            Int32 foxproDebugLogBatch = 0;
                            // Unlike the value scan, this loop does not check for cancellation.
                            while (foxproDataReader.Read())
                            {
                                // The last argument is true only when the counter is 0: on the
                                // first duplicate row, and again after each reset.
                                HealthCheckerFeedback.LogTableError("sequser", foxproDataReader, "Duplicate values '" + foxproDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (foxproDebugLogBatch == 0));
                                foxproDebugLogBatch++;
                                // Tracing the counter: the first row sees 0 and passes true, rows
                                // 2 to 100,000 pass false, and the counter is then reset, so row
                                // 100,001 passes true again.
                                if (foxproDebugLogBatch == 100000) foxproDebugLogBatch = 0;
                            }
                            // The reader is closed once every duplicate row has been reported.
                            foxproDataReader.Close();
                            foxproDataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequser,Summary,Duplicates");
                }
            }
            // Always reached, including when the table is missing, so every LogPhaseStart has a
            // matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
