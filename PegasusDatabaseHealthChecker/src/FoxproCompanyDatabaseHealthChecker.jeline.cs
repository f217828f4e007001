/*
 * Checks the jeline table of a FoxPro company database and reports each problem it finds through
 * HealthCheckerFeedback as a table error or warning. It first matches the table's real column
 * names against fixed lists, so that each check only runs for columns that exist and rules that
 * are enabled. It then reads every row once to test numeric fields for readability, date fields
 * for very old dates, and key fields for blanks and numeric limits. After that, one grouped query
 * looks for duplicate ids, and four left-join queries look for rows whose references have no
 * parent in jccode, jphead, cname or jehead. Each section is wrapped in a LogStartTime and
 * LogEndTime pair keyed by a section string, and the whole method sits between LogPhaseStart and
 * LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using static Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the jeline checks in a fixed order: per-row value checks, then duplicates, then
        /// orphans. Each section is gated by DoCheckRule and by column presence. When the table is
        /// missing, only the phase start and phase end are logged.
        /// </summary>
        private void ValidateTable_jeline()
        {
            // Pairs with the LogPhaseEnd call at the bottom of the method, which runs whether or
            // not the table exists, so the phase is always closed.
            HealthCheckerFeedback.LogPhaseStart("Table jeline", "jeline", "Estimate Details");

            // Every check below sits inside this test, so an absent jeline table produces no
            // findings at all rather than query failures.
            if (Database.DoesTableExist("jeline"))
            {
                // Every later Contains test runs against these names, so a column that is absent
                // from this database quietly drops out of every check that needs it.
                string[] actualFields = Database.GetAllFieldNames("jeline", ""); // get from the active data source table

                #region Build List of Various Lists of Table Fields for Rule Checking

                // LIST 1: List of fields to check for invalid values
                List<string> invalidValueFields = new List<string>();
                // A field is queued only if the InvalidValue rule is on and the column exists. In
                // the row loop each queued field is read by name; if that read throws, the field
                // is marked for the row so the blank and bounds checks skip it.
                if (DoCheckRule(InvalidValue) && actualFields.Contains("id")) invalidValueFields.Add("id");
                if (DoCheckRule(InvalidValue) && actualFields.Contains("jd_rate")) invalidValueFields.Add("jd_rate");
                if (DoCheckRule(InvalidValue) && actualFields.Contains("jd_profqty")) invalidValueFields.Add("jd_profqty");
                if (DoCheckRule(InvalidValue) && actualFields.Contains("jd_qty")) invalidValueFields.Add("jd_qty");
                if (DoCheckRule(InvalidValue) && actualFields.Contains("jd_cstunit")) invalidValueFields.Add("jd_cstunit");
                if (DoCheckRule(InvalidValue) && actualFields.Contains("jd_value")) invalidValueFields.Add("jd_value");

                // LIST 2: List of DATE fields within this table that should be dates, so need to check the values are in a valid range for dates
                List<KeyValuePair<int, string>> dateCheckFields =
                    new List<KeyValuePair<int, string>>();
                // The key is the reader ordinal: the field's position from GetArrayIndex plus one.
                // The added one is needed because the row query puts its recno column ahead of
                // every table column. For example, a date column at position 3 in actualFields is
                // read at ordinal 4. These ordinals only fit that query's column layout.
                if (DoCheckRule(InvalidDate) && actualFields.Contains("datecreated")) dateCheckFields.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(InvalidDate) && actualFields.Contains("datemodified")) dateCheckFields.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(InvalidDate) && actualFields.Contains("sq_crdate")) dateCheckFields.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(InvalidDate) && actualFields.Contains("sq_amdate")) dateCheckFields.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // LIST 3: List of fields within this table that should have a value. Need to report if they are blank
                List<KeyValuePair<int, string>> fieldsToCheckForBlanks =
                    new List<KeyValuePair<int, string>>();
                // This list is not gated by a rule here, because each field's rule is tested
                // inside the switch below. It also carries the numeric fields, which the switch
                // checks against minimum and maximum limits rather than for blanks. It uses the
                // same plus-one ordinal shift as the date list.
                if (actualFields.Contains("id")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("id") + 1, "id"));
                if (actualFields.Contains("datecreated")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (actualFields.Contains("datemodified")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (actualFields.Contains("state")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("state") + 1, "state"));
                if (actualFields.Contains("jd_rate")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("jd_rate") + 1, "jd_rate"));
                if (actualFields.Contains("jd_profqty")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("jd_profqty") + 1, "jd_profqty"));
                if (actualFields.Contains("jd_qty")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("jd_qty") + 1, "jd_qty"));
                if (actualFields.Contains("jd_cstunit")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("jd_cstunit") + 1, "jd_cstunit"));
                if (actualFields.Contains("jd_value")) fieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(actualFields.GetArrayIndex("jd_value") + 1, "jd_value"));

                #endregion

                #region Specific Rule Checking

                // The row scan runs if any list has entries. Because the blank list only needs the
                // columns to exist, the table is normally still read row by row even when the
                // InvalidValue and InvalidDate rules are both off.
                if (invalidValueFields.Count > 0 || dateCheckFields.Count > 0 || fieldsToCheckForBlanks.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key string must match the LogEndTime call after the scan. The end time
                    // is logged even when no reader is returned.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,Summary,Invalid values");
                    // RecNo() is selected first as recno so each finding can point at a physical
                    // record, and so the table columns start at ordinal 1. The same reader is
                    // passed to every log call, which is given "id" as the identifying column.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jeline", "jeline", "");
                    // A null reader skips the whole row scan without any report of its own; only
                    // the timing entries are written.
                    if (reader != null)
                    {
                        // counter counts field reads, not rows: it goes up once per entry in
                        // invalidValueFields for each row. With all six value fields present, the
                        // batch message appears after 100000 reads, which is roughly every 16667
                        // rows.
                        int counter = 0;
                        // Passed to the logging calls for the blank, bounds and read-failure
                        // findings, and set false after the first of them is logged. The date
                        // findings always pass true and do not clear it.
                        bool firstRow = true;
                        int invalidBatchCount = 0;
                        string value = string.Empty;

                        // Cancellation is tested before each row is read, so a cancelled run stops
                        // partway through the table and still falls through to Close.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            // Rebuilt for every row, so a read failure on one record does not hide
                            // the blank and bounds checks for the next one.
                            List<string> invalidTypeFields = new List<string>();

                            #region Invalid Value Type

                            foreach (string invalidValueField in invalidValueFields)
                            {
                                try
                                {
                                    // Calling ToString forces the provider to convert the stored
                                    // value. A value the provider cannot convert fails here
                                    // instead of in the checks further on.
                                    value = reader[invalidValueField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Matches the start of the provider's message text to tell a
                                    // decimal that is too large for its field apart from other
                                    // read failures, and gives that case a more specific
                                    // explanation. A different message falls to the generic
                                    // wording.
                                    if (ex.Message.StartsWith("The provider could not determine the " +
                                                              "Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jeline", reader,
                                            "Cannot read value from 'jeline." + invalidValueField +
                                            "'. The most likely reason for this is that the value " +
                                                               "assigned to the field is too large for the field to hold.",
                                            "id", "Unique ID", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("jeline", reader,
                                            "Cannot read value from 'jeline." + invalidValueField + "'. " +
                                            "Reason: " + ex.Message + ".", "id", "Unique ID", firstRow);
                                    // Only this catch marks the field, so the blank and bounds
                                    // checks skip it for this row. Failures caught by the general
                                    // handler below are logged but leave the field unmarked.
                                    invalidTypeFields.Add(invalidValueField);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Catches any other exception from the read and logs the
                                    // provider's own message.
                                    HealthCheckerFeedback.LogTableError("jeline", reader,
                                        "Cannot read value from 'jeline." + invalidValueField + "'. " +
                                        "Reason: " + ex.Message + ".", "id", "Unique ID", firstRow);
                                    firstRow = false;
                                }

                                // Runs once per value field per row, whether the read succeeded or
                                // not, so the batch messages track read attempts.
                                counter++;
                                if (counter == 100000)
                                {
                                    // invalidBatchCount is never reset, so batch numbers keep
                                    // rising across the whole table: 1 after 100000 reads, 2 after
                                    // 200000, and so on.
                                    invalidBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format(
                                        "Checking for invalid values batch {0}", invalidBatchCount));
                                    counter = 0;
                                }
                            }

                            #endregion

                            #region Invalid Date Range

                            foreach (KeyValuePair<int, string> dateField in dateCheckFields)
                            {
                                // The && short-circuits, so a null date is never passed to
                                // GetDateTime. Only years before 1899 go further. Examples: 1899
                                // and later are ignored, 1753 to 1898 give a warning, and earlier
                                // years give an error.
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime dValue = reader.GetDateTime(dateField.Key);
                                    // A year such as 1700 is logged as an error. A year such as
                                    // 1850 passes this test and is logged as a warning instead.
                                    if (dValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jeline", reader,
                                            "Invalid date '" + dValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value +
                                            "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, "Suspect date '" + dValue.ToString("dd/MM/yyyy") +
                                                                "' in field '" + dateField.Value +
                                                                "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            #endregion

                            #region BlankRow

                            // The state value is compared as text with "2". When state is absent,
                            // the flag stays false because && stops before the column lookup. For
                            // an issued row, blank-field findings are lowered to warnings, but the
                            // numeric limit findings keep their usual level.
                            bool isIssuedEstimate = actualFields.Contains("state") && reader["state"].ToString() == "2"; // 2 is issued

                            foreach (KeyValuePair<int, string> blankField in fieldsToCheckForBlanks)
                            {
                                // Skips fields whose read already failed on this row, so one bad
                                // value is not reported a second time as blank or out of range.
                                if (invalidTypeFields.Contains(blankField.Value) == false)
                                {
                                    switch (blankField.Value)
                                    {
                                        case "id":
                                            // Each blank case tests its own rule here, because the
                                            // blank list was built without checking any rule.
                                            if (DoCheckRule(ExpectEntryInField))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check. For
                                                // example, id 0 found during a pre-migration check
                                                // produces nothing.
                                                if (reader.IsDBNull(blankField.Key) || (reader.GetDecimalSafe(blankField.Key) == 0m && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isIssuedEstimate)
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, "Field 'jeline.id' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, "Field 'jeline.id' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(ExpectEntryInField))
                                            {
                                                // A date counts as blank when it is null or equals
                                                // VariantBlankDate, the blank-date value from the
                                                // shared base class.
                                                if (reader.IsDBNull(blankField.Key) || reader.GetDateTime(blankField.Key) == VariantBlankDate)
                                                {
                                                    if (isIssuedEstimate)
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, "Field 'jeline.datecreated' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, "Field 'jeline.datecreated' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(ExpectEntryInField))
                                            {
                                                // Same test as datecreated: either a null or a
                                                // VariantBlankDate value counts as empty.
                                                if (reader.IsDBNull(blankField.Key) || reader.GetDateTime(blankField.Key) == VariantBlankDate)
                                                {
                                                    if (isIssuedEstimate)
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, "Field 'jeline.datemodified' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, "Field 'jeline.datemodified' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(ExpectEntryInField))
                                            {
                                                // State is read as a 16-bit integer, and a null or a
                                                // 0 counts as empty. Issued rows never reach this
                                                // report, because they have state 2.
                                                if (reader.IsDBNull(blankField.Key) || reader.GetInt16Safe(blankField.Key) == 0)
                                                {
                                                    if (isIssuedEstimate)
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader, "Field 'jeline.state' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, "Field 'jeline.state' value is empty but should have a value", "id", "Unique ID", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        // Despite the list name, numeric fields get limit checks,
                                        // not blank checks. Zero is exempt from both limits
                                        // because of the val != 0m test. The comparison itself is
                                        // done by FieldValueIsLess or FieldValueIsGreater on the
                                        // reader, and val is only used for the message. For
                                        // jd_rate, -150 is below the -99 minimum and 1200 is above
                                        // the 999 maximum, while 500 passes.
                                        case "jd_rate": // Rate
                                            if (DoCheckRule(FieldBelowBoundary)) // minimum size
                                            {
                                                // A null value is never tested against either limit,
                                                // so nulls in numeric fields go unreported.
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    decimal minValue = -99m;
                                                    if (val != 0m && reader.FieldValueIsLess(blankField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, string.Format(
                                                            "Field 'jeline.jd_rate' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", val), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            // The maximum test is independent of the minimum test,
                                            // and each test rereads the value.
                                            if (DoCheckRule(FieldExceedBoundary)) // maximum size
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    decimal maxValue = 999m;
                                                    if (val != 0m && reader.FieldValueIsGreater(blankField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, string.Format(
                                                            "Field 'jeline.jd_rate' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", val), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jd_profqty": // Profile Qty
                                            if (DoCheckRule(FieldBelowBoundary)) // minimum size
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    // The allowed range for jd_profqty is -999999999 to
                                                    // 9999999999, so the minimum has one digit fewer
                                                    // than the maximum. For example, -1000000000 is
                                                    // reported, but 1000000000 is not.
                                                    decimal minValue = -999999999m;
                                                    if (val != 0m && reader.FieldValueIsLess(blankField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, string.Format(
                                                            "Field 'jeline.jd_profqty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", val), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(FieldExceedBoundary)) // maximum size
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    // A value such as 10000000000 is over the 9999999999
                                                    // maximum and is logged as an error, not a warning.
                                                    decimal maxValue = 9999999999m;
                                                    if (val != 0m && reader.FieldValueIsGreater(blankField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, string.Format(
                                                            "Field 'jeline.jd_profqty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", val), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jd_qty": // Qty
                                            if (DoCheckRule(FieldBelowBoundary)) // minimum size
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    // jd_qty uses the same limits as jd_profqty:
                                                    // -999999999 to 9999999999.
                                                    decimal minValue = -999999999m;
                                                    if (val != 0m && reader.FieldValueIsLess(blankField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, string.Format(
                                                            "Field 'jeline.jd_qty' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", val), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(FieldExceedBoundary)) // maximum size
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    decimal maxValue = 9999999999m;
                                                    if (val != 0m && reader.FieldValueIsGreater(blankField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jeline", reader, string.Format(
                                                            "Field 'jeline.jd_qty' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", val), "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Unlike the rate and quantity fields, out-of-range
                                        // jd_cstunit values are logged as warnings and worded as
                                        // expected limits rather than allowed ones.
                                        case "jd_cstunit":
                                            if (DoCheckRule(FieldBelowBoundary)) // minimum size
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    // Range is -9999999999999 to 99999999999999, with
                                                    // thirteen nines below zero and fourteen above.
                                                    decimal minValue = -9999999999999m;
                                                    if (val != 0m && reader.FieldValueIsLess(blankField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader,
                                                            string.Format(
                                                                "Field 'jeline.jd_cstunit' value '{0}' is less than the expected minimum value '-9999999999999' for this field",
                                                                val),
                                                            "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(FieldExceedBoundary)) // maximum size
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    decimal maxValue = 99999999999999m;
                                                    if (val != 0m && reader.FieldValueIsGreater(blankField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader,
                                                            string.Format(
                                                                "Field 'jeline.jd_cstunit' value '{0}' is greater than the expected maximum value '99999999999999' for this field",
                                                                val),
                                                            "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // jd_value also reports warnings. Its range is
                                        // -999999999999 to 9999999999999, with twelve nines below
                                        // zero and thirteen above.
                                        case "jd_value":
                                            if (DoCheckRule(FieldBelowBoundary)) // minimum size
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    decimal minValue = -999999999999m;
                                                    if (val != 0m && reader.FieldValueIsLess(blankField.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader,
                                                            string.Format(
                                                                "Field 'jeline.jd_value' value '{0}' is less than the expected minimum value '-999999999999' for this field",
                                                                val),
                                                            "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(FieldExceedBoundary)) // maximum size
                                            {
                                                if (!reader.IsDBNull(blankField.Key))
                                                {
                                                    decimal val = reader.GetDecimalSafe(blankField.Key);
                                                    decimal maxValue = 9999999999999m;
                                                    if (val != 0m && reader.FieldValueIsGreater(blankField.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jeline", reader,
                                                            string.Format(
                                                                "Field 'jeline.jd_value' value '{0}' is greater than the expected maximum value '9999999999999' for this field",
                                                                val),
                                                            "id", "Unique ID", firstRow);
                                                        firstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion
                        }
                        // Closing here releases the reader before the duplicate and orphan queries
                        // open their own readers.
                        reader.Close();
                        reader = null;
                    }
                    // Matches the LogStartTime key above and runs even if no reader came back.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,Summary,Invalid values");
                }

                #endregion

                #region Duplicate Primary Keys

                // The timing pair is written whenever this rule is on, even if the inner test then
                // skips the query.
                if (DoCheckRule(CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,Summary,Duplicates");
                    // Duplicates are not checked in a pre-migration run, after cancellation, or
                    // when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !IsPreMigrationHealthCheck &&
                        actualFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id with HAVING count(*) > 1 returns one row per repeated id
                        // value, so each duplicated value is reported once, not once per record.
                        // This query has no recno column.
                        OleDbDataReader reader = Database.GetDataReader(
                            "SELECT id, count(*) FROM jeline GROUP BY id HAVING count(*) > 1", "jeline", "");
                        if (reader != null)
                        {
                            int counter = 0;
                            // Cancellation is not checked inside this loop, so the whole duplicate
                            // list is read once the query starts.
                            while (reader.Read())
                            {
                                // The last argument is true for the first row and again after
                                // every reset of counter. For example, rows 1, 100001 and 200001
                                // pass true.
                                HealthCheckerFeedback.LogTableError("jeline", reader,
                                    "Duplicate values '" + reader.GetExpression("id") +
                                    "' found in 'id'. This should be unique.", "id", "Unique ID",
                                    counter == 0);
                                counter++;
                                if (counter == 100000)
                                    counter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,Summary,Duplicates");
                }

                #endregion

                #region Orphaned Records

                // The four links are checked independently. Each one re-tests cancellation before
                // it starts, needs its child column or columns in jeline, and needs the matching
                // parent column or columns in the parent table.
                if (DoCheckRule(CheckForOrphans))
                {
                    // link: jeline.jd_ccode to jccode.ja_ccode
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && actualFields.Contains("jd_ccode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,jccode,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Reads the parent table's columns so that the join is only attempted when
                        // the parent key exists.
                        string[] parentFields = Database.GetAllFieldNames("jccode", "jeline");
                        if (parentFields.Contains("ja_ccode")) // if the parent field exists
                        {
                            // The left outer join keeps child rows with no match, and IsNull on
                            // the parent key keeps only those rows. Child rows with a blank key
                            // are excluded, so empty references are not reported. FoxPro's ==
                            // compares strings exactly, so a key is not matched by another key
                            // that only starts with it.
                            OleDbDataReader reader = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM jeline child LEFT OUTER JOIN jccode parent on " +
                                "child.jd_ccode == parent.ja_ccode " +
                                "where IsNull(parent.ja_ccode) and (child.jd_ccode != \"\") ", "jeline", "");
                            if (reader != null)
                            {
                                int counter = 0;
                                // Each result row is one orphaned child record, which is logged
                                // with its foreign key value.
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jeline", reader,
                                        "Referential integrity issue. No matching record can be found in 'jccode' " +
                                        "for foreign key '" + reader["jd_ccode"].ToKeyDisplayText() + "'", "id",
                                        "Unique ID", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        // Inside the column test, so this timing entry exists only when the jccode
                        // link was actually considered.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,jccode,Orphans");
                    }

                    // link: jeline.jd_profile to jphead.jf_profile
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && actualFields.Contains("jd_profile"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,jphead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFields = Database.GetAllFieldNames("jphead", "jeline");
                        if (parentFields.Contains("jf_profile")) // if the parent field exists
                        {
                            // The recno column and the child columns are selected so the logging
                            // gets the same kind of row as the main scan.
                            OleDbDataReader reader = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM jeline child LEFT OUTER JOIN jphead parent on " +
                                "child.jd_profile == parent.jf_profile " +
                                "where IsNull(parent.jf_profile) and (child.jd_profile != \"\") ", "jeline", "");
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jeline", reader,
                                        "Referential integrity issue. No matching record can be found in 'jphead' " +
                                        "for foreign key '" + reader["jd_profile"].ToKeyDisplayText() + "'", "id",
                                        "Unique ID", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,jphead,Orphans");
                    }

                    // link: jeline.jd_stref to cname.cn_ref
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && actualFields.Contains("jd_stref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFields = Database.GetAllFieldNames("cname", "jeline");
                        if (parentFields.Contains("cn_ref")) // if the parent field exists
                        {
                            OleDbDataReader reader = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM jeline child LEFT OUTER JOIN cname parent on " +
                                "child.jd_stref == parent.cn_ref " +
                                "where IsNull(parent.cn_ref) and (child.jd_stref != \"\") ", "jeline", "");
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jeline", reader,
                                        "Referential integrity issue. No matching record can be found in 'cname' " +
                                        "for foreign key '" + reader["jd_stref"].ToKeyDisplayText() + "'", "id",
                                        "Unique ID", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,cname,Orphans");
                    }

                    // link: jeline.jd_estdoc,jeline.jd_phase to jehead.jh_estdoc,jehead.jh_phase
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && actualFields.Contains("jd_estdoc") &&
                        actualFields.Contains("jd_phase"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.jeline,jehead,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFields = Database.GetAllFieldNames("jehead", "jeline");
                        if (parentFields.Contains("jh_estdoc") && parentFields.Contains("jh_phase")) // if the parent field exists
                        {
                            // The concatenated pair is compared, so both parts must match one
                            // parent row together. Testing only parent.jh_estdoc for null is
                            // enough, because an unmatched left join leaves every parent column
                            // null. A child row is reported if either part is not blank.
                            OleDbDataReader reader = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM jeline child LEFT OUTER JOIN jehead parent on " +
                                "child.jd_estdoc+child.jd_phase == parent.jh_estdoc+parent.jh_phase " +
                                "where IsNull(parent.jh_estdoc) and (child.jd_estdoc != \"\" or child.jd_phase != \"\") ", "jeline", "");
                            if (reader != null)
                            {
                                int counter = 0;
                                while (reader.Read())
                                {
                                    // The two key parts are shown joined by a '|' so both halves
                                    // of the missing reference appear in the message.
                                    HealthCheckerFeedback.LogTableError("jeline", reader,
                                        "Referential integrity issue. No matching record can be found in 'jehead' " +
                                        "for foreign key '" + reader["jd_estdoc"].ToKeyDisplayText() + "|" + reader["jd_phase"].ToKeyDisplayText() + "'", "id",
                                        "Unique ID", counter == 0);
                                    counter++;
                                    if (counter == 100000)
                                        counter = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,jehead,Orphans");
                    }
                    // This key closes a timing entry for the orphan section as a whole, separate
                    // from the per-link keys above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jeline,Orphans");
                }

                #endregion
            }

            // Runs on every path, including when jeline is absent, closing the phase opened at the
            // start of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
