/*
 * Checks the pnoml table of a Foxpro company database and reports problems through
 * HealthCheckerFeedback: values that cannot be read, dates that are too old, required fields that
 * are empty, codes outside a fixed set, numbers outside per-field limits, and repeated id values.
 * The single method first uses the table's column names to decide which fields each rule covers.
 * It then makes one pass over every record with a data reader, and finally runs a separate grouped
 * query for duplicate ids. Which checks run depends on DoCheckRule for each rule type and on
 * IsPreMigrationHealthCheck, both inherited from CoreHealthChecker. Most checks in the record pass
 * share one firstReport flag, and cancellation through
 * HealthCheckerFeedback.Result.ProcessCancelled stops the record loop between records and skips
 * the duplicate query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checker class to check Foxpro Company Database. Each method checks a
    /// single Foxpro table.
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates table pnoml and returns nothing; every finding goes to HealthCheckerFeedback.
        /// The phase is opened and closed even when the table does not exist, because LogPhaseEnd
        /// sits outside the existence check.
        /// </summary>
        private void ValidateTable_pnoml()
        {
            // Paired with the LogPhaseEnd call at the end of the method, so any new early return
            // added in between must still reach that call to keep the pair.
            HealthCheckerFeedback.LogPhaseStart("Table pnoml", "pnoml", "Nominal Transfer");

            // Confirm that the table exists
            if (Database.DoesTableExist("pnoml"))
            {
                // Get the table column names
                var columns = Database.GetAllFieldNames("pnoml", "");

                // Create lists to hold the various data types
                var textFields = new List<string>(); ;
                // Each entry pairs a reader ordinal with a field name. The ordinal is the column's
                // index plus one because the record query puts recno ahead of the table's own
                // columns. For example, if datecreated is at index 3 of columns, the reader is
                // asked for ordinal 4.
                var dateFields = new List<KeyValuePair<int, string>>();
                // Holds every field handled by the empty, code and range checks in the switch,
                // keyed by reader ordinal like dateFields. Unlike the other two lists it is filled
                // without consulting DoCheckRule, because each switch case tests its own rule per
                // record.
                var allFields = new List<KeyValuePair<int, string>>();

                // Create the text fields array
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields)) if (columns.Contains("id")) textFields.Add("id");
                // px_value and the other numeric fields are also read through ToString in the text
                // pass. A field whose read throws InvalidOperationException there goes into
                // emptyFields, and the switch then skips it instead of reading the same unreadable
                // value again with GetDecimalSafe.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields)) if (columns.Contains("px_value")) textFields.Add("px_value");
                // Each field is added only when its column exists, so a table without it simply
                // has fewer fields checked rather than failing a reader lookup by a missing name.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields)) if (columns.Contains("px_fvalue")) textFields.Add("px_fvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields)) if (columns.Contains("px_fcrate")) textFields.Add("px_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields)) if (columns.Contains("px_fcdec")) textFields.Add("px_fcdec");
                // The rule flag is tested again for each field. When BlankTextFields is off,
                // textFields stays empty and the per-record text pass does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankTextFields)) if (columns.Contains("px_jrnl")) textFields.Add("px_jrnl");

                // Create the date fields array
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateFields)) if (columns.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated") + 1, "datecreated"));
                // These ordinals are read with GetDateTime in the date pass, so any column listed
                // here has to come back from the reader as a date type.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateFields)) if (columns.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateFields)) if (columns.Contains("px_date")) dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("px_date") + 1, "px_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDateFields)) if (columns.Contains("px_nlpdate")) dateFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("px_nlpdate") + 1, "px_nlpdate"));

                // Contains all fields
                if (columns.Contains("id")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("id") + 1, "id"));
                // Every name added to allFields has a matching case label in the switch below, and
                // the labels must match these strings exactly because the switch compares the
                // name, not the ordinal.
                if (columns.Contains("datecreated")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (columns.Contains("datemodified")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is in this list for its own empty check, and it is also read by name on
                // every record to work out statusExists.
                if (columns.Contains("state")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("state") + 1, "state"));
                // px_type and px_done are never in textFields, so only the code checks in the
                // switch read them and their reads are not wrapped by the text pass's try/catch.
                if (columns.Contains("px_type")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("px_type") + 1, "px_type"));
                if (columns.Contains("px_value")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("px_value") + 1, "px_value"));
                if (columns.Contains("px_done")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("px_done") + 1, "px_done"));
                if (columns.Contains("px_fvalue")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("px_fvalue") + 1, "px_fvalue"));
                if (columns.Contains("px_fcrate")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("px_fcrate") + 1, "px_fcrate"));
                if (columns.Contains("px_fcdec")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("px_fcdec") + 1, "px_fcdec"));
                // Eleven candidate fields. A non-empty allFields is enough to start the record
                // pass even when every rule is switched off; in that case each record is still
                // read and state is still inspected, but nothing is reported.
                if (columns.Contains("px_jrnl")) allFields.Add(new KeyValuePair<int, string>(columns.GetArrayIndex("px_jrnl") + 1, "px_jrnl"));

                // Only run the tests that has a field over which to run
                if (textFields.Count > 0 || dateFields.Count > 0 || allFields.Count > 0)
                {
                    // Give log feedback that checks are in the process of running
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Log the start time for this check
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pnoml,Summary,Invalid values");

                    // Query the database table and retrieve a reader
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM pnoml", "pnoml", "");

                    // Confirm that we got a reader back
                    if (dataReader != null)
                    {
                        // Counter to record when 100,000 records processed
                        int counter = 0;

                        // Report only once
                        bool firstReport = true;

                        // How many batches of 100,000 processed
                        int batchCount = 0;

                        // Holder for field value
                        var testValue = string.Empty;

                        // Loop through all the records in the table
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Make a list of the fields which could not be read
                            var emptyFields = new List<string>();

                            // Loop through the text fields
                            foreach (var fieldName in textFields)
                            {
                                // Reading by name through ToString makes the provider convert the
                                // stored value. A decimal too large for the field raises
                                // InvalidOperationException, which is recognised by its message
                                // text and logged as a too-large value. Only that exception type
                                // adds the field to emptyFields; any other exception is logged,
                                // but the field still goes on to the switch checks for the same
                                // record.
                                try
                                {
                                    // Try to read it as normal
                                    testValue = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException iex)
                                {
                                    // Catch a specific error message.
                                    if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // If too big to convert, report that the value is too large.
                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, "Cannot read value from 'pnoml." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstReport);

                                    }
                                    else
                                    {
                                        // Otherwise log a more generic message
                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, "Cannot read value from 'pnoml." + fieldName + "'. Reason: " + iex.Message + ".", "id", "Unique ID", firstReport);
                                    }

                                    // Add the field to the empties
                                    emptyFields.Add(fieldName);

                                    // Stop reporting after first error
                                    firstReport = false;
                                }
                                catch (Exception ex)
                                {
                                    // Otherwise log a more generic message
                                    HealthCheckerFeedback.LogTableError("pnoml", dataReader, "Cannot read value from 'pnoml." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstReport);

                                    // Stop reporting after first error
                                    firstReport = false;
                                }

                                // Increment the counter
                                counter += 1;

                                // Stop infinite counting
                                if (counter == 100000)
                                {
                                    // counter counts text-field reads, not records, because it
                                    // rises once per field in textFields. With all six text fields
                                    // present, a batch of 100,000 is about 16,667 records (100,000
                                    // / 6). With textFields empty the counter never moves and no
                                    // batch message is logged.
                                    batchCount += 1;
                                    // The message reads "Checking for invalid values batch 1"
                                    // after the first 100,000 reads, "batch 2" after the next
                                    // 100,000, and so on.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    // Resetting keeps counter below 100,000; batchCount alone
                                    // carries the running total of finished batches.
                                    counter = 0;
                                }
                            }

                            // Loop through all the date check fields
                            foreach (var date in dateFields)
                            {
                                // Check for empty or bad dates
                                if (!dataReader.IsDBNull(date.Key) && dataReader.GetDateTime(date.Key).Year < 1899)
                                {
                                    // Read the date found
                                    var dateFound = dataReader.GetDateTime(date.Key);

                                    // Report on the problem
                                    if (dateFound.Year < 1753)
                                    {
                                        // Only years below 1899 reach here, and of those, years
                                        // before 1753 are errors: a date in 1752 lands in this
                                        // branch. These date reports always pass true as the
                                        // first-report argument and leave firstReport unchanged.
                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, "Invalid date '" + dateFound.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        // Covers years 1753 through 1898, so a px_date of
                                        // 12/03/1850 gives this warning. Dates in 1899 or later
                                        // pass without comment because the outer test only admits
                                        // years below 1899.
                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, "Suspect date '" + dateFound.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Does the state field exist and is it set to 2?
                            var statusExists = columns.Contains("state") && dataReader["state"].ToString() == "2";

                            // Check for empty fields that NEED data
                            foreach (var value in allFields)
                            {
                                // If field already checked, no need
                                if (!emptyFields.Contains(value.Value))
                                {
                                    // Process each rule
                                    switch (value.Value)
                                    {
                                        #region id

                                        // Each case handles one name from allFields. When its rule
                                        // is off, the case just breaks and the record moves on to
                                        // the next field.
                                        case "id":
                                            // DoCheckRule is asked again on every record for every
                                            // field, so the rule set is expected to stay fixed for
                                            // the whole pass.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // && binds tighter than ||, so this reads IsDBNull
                                                // || (value == 0 && !IsPreMigrationHealthCheck). A
                                                // null id is therefore reported in both modes, while
                                                // a zero id is reported only outside a pre-migration
                                                // check.
                                                if (dataReader.IsDBNull(value.Key) || dataReader.GetDecimalSafe(value.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // If status exists and is set to 2, make this a warning!
                                                    if (statusExists)
                                                    {
                                                        // When the record's state is "2", the empty-value
                                                        // finding is downgraded to a warning. statusExists
                                                        // is worked out once per record before the switch
                                                        // and applies to every empty-value case of that
                                                        // record.
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, "Field 'pnoml.id' value is empty but should have a value", "id", "Unique ID", firstReport);
                                                    }
                                                    else
                                                    {
                                                        // When state is not "2", or the state column is
                                                        // missing, an empty id is an error. firstReport is
                                                        // cleared afterwards, so every later finding in this
                                                        // pass is logged as not first.
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, "Field 'pnoml.id' value is empty but should have a value", "id", "Unique ID", firstReport);
                                                    }

                                                    // Stop reporting after first error
                                                    firstReport = false;
                                                }
                                            }
                                            // break ends only this case; the foreach continues
                                            // with the next field of the same record.
                                            break;

                                        #endregion

                                        #region datecreated

                                        // datecreated is in both dateFields and allFields, so one
                                        // record can yield both an age report from the date pass
                                        // and an empty-value report here.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // Empty means null or equal to the base class's
                                                // VariantBlankDate. A null short-circuits the ||, so
                                                // GetDateTime is never called on a null value here.
                                                if (dataReader.IsDBNull(value.Key) || dataReader.GetDateTime(value.Key) == VariantBlankDate)
                                                {
                                                    // If status exists and is set to 2, make this a warning!
                                                    if (statusExists)
                                                    {
                                                        // Same state-"2" downgrade as for id.
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, "Field 'pnoml.datecreated' value is empty but should have a value", "id", "Unique ID", firstReport);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, "Field 'pnoml.datecreated' value is empty but should have a value", "id", "Unique ID", firstReport);
                                                    }

                                                    // Stop reporting after first error
                                                    firstReport = false;
                                                }
                                            }
                                            break;

                                        #endregion

                                        #region datemodified

                                        // Same rule as datecreated, applied to datemodified; the
                                        // two cases differ only in field name and message text.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // datecreated and datemodified are the only dates
                                                // with an empty-value check. px_date and px_nlpdate
                                                // are only checked for age in the date pass.
                                                if (dataReader.IsDBNull(value.Key) || dataReader.GetDateTime(value.Key) == VariantBlankDate)
                                                {
                                                    // If status exists and is set to 2, make this a warning!
                                                    if (statusExists)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, "Field 'pnoml.datemodified' value is empty but should have a value", "id", "Unique ID", firstReport);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, "Field 'pnoml.datemodified' value is empty but should have a value", "id", "Unique ID", firstReport);
                                                    }

                                                    // Stop reporting after first error
                                                    firstReport = false;
                                                }
                                            }
                                            break;

                                        #endregion

                                        #region state

                                        // state is both the subject of this empty check and the
                                        // source of statusExists for the record.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmptyValues))
                                            {
                                                // A null, or a value that GetInt16Safe returns as
                                                // zero, counts as an empty state.
                                                if (dataReader.IsDBNull(value.Key) || dataReader.GetInt16Safe(value.Key) == 0)
                                                {
                                                    // If status exists and is set to 2, make this a warning!
                                                    if (statusExists)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, "Field 'pnoml.state' value is empty but should have a value", "id", "Unique ID", firstReport);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, "Field 'pnoml.state' value is empty but should have a value", "id", "Unique ID", firstReport);
                                                    }

                                                    // Stop reporting after first error
                                                    firstReport = false;
                                                }
                                            }
                                            break;

                                        #endregion

                                        #region px_type

                                        // px_type accepts exactly seven single-letter codes. C#
                                        // string != is ordinal and case-sensitive, so a lower-case
                                        // "a" counts as unrecognised.
                                        case "px_type":
                                            // Null values are skipped before the code test, so an
                                            // unset px_type is never reported by this case.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnrecognisedValues))
                                            {
                                                // Check for allowed recognised values
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Check for recognized values
                                                    string statusValue = dataReader.GetStringSafe(value.Key);

                                                    // Must be one of the recognised codes
                                                    if (statusValue != "I" && statusValue != "C" && statusValue != "A" && statusValue != "D" && statusValue != "P" && statusValue != "F" && statusValue != "B")
                                                    {
                                                        // Unrecognised codes are logged as warnings, not
                                                        // errors. The message lists the accepted codes
                                                        // alphabetically, though the test above checks them
                                                        // in a different order.
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, "Unrecognized code '" + statusValue.ToKeyDisplayText() + "' in field 'pnoml." + value.Value + "'. Recognized codes are 'A, B, C, D, F, I, P'", "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }
                                            break;

                                        #endregion

                                        #region px_value

                                        // px_value has an asymmetric range: the lower limit is
                                        // -99,999,999,999 (eleven nines) and the upper limit is
                                        // 999,999,999,999 (twelve nines). Out-of-range values here
                                        // are warnings, whereas px_fvalue, with the same limits,
                                        // logs errors.
                                        case "px_value":
                                            // The lower and upper checks are separate rule types,
                                            // so either side can be switched off alone; each side
                                            // reads the value again through GetDecimalSafe.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalSmallerThanExpectedValue))
                                            {
                                                // Must not be a value exceeding the -99,999,999,999 limits
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Lower limit for the field
                                                    var minValue = new decimal(0) - 99999999999;

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsLess<decimal>(value.Key, minValue))
                                                    {
                                                        // For example, -100,000,000,000 is below
                                                        // -99,999,999,999 and is reported here. A zero is
                                                        // excluded before the comparison is made.
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, string.Format("Field 'pnoml.px_value' value '{0}' is less than the expected minimum value '-99999999999' for this field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }

                                            // The upper-limit check runs even if the lower-limit
                                            // check has just reported, but a single value can only
                                            // fall outside one side.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalGreaterThanExpectedValue))
                                            {
                                                // Must not be a value exceeding the 999,999,999,999 limits
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Upper limit for the field
                                                    var maxValue = new decimal(0) + 999999999999;

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsGreater<decimal>(value.Key, maxValue))
                                                    {
                                                        // For example, 1,000,000,000,000 is above
                                                        // 999,999,999,999 and is reported as a warning
                                                        // showing the value read by GetDecimalSafe.
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, string.Format("Field 'pnoml.px_value' value '{0}' is greater than the expected maximum value '999999999999' for this field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }
                                            break;

                                        #endregion

                                        #region px_done

                                        // px_done allows an empty string as well as A, N and Y.
                                        // Null is skipped before the code test, so both null and
                                        // "" pass.
                                        case "px_done":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForUnrecognisedValues))
                                            {
                                                // Check for allowed recognised values
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Check for recognized values
                                                    string statusValue = dataReader.GetStringSafe(value.Key);

                                                    // Must be one of the recognised codes
                                                    if (statusValue != "" && statusValue != "N" && statusValue != "Y" && statusValue != "A")
                                                    {
                                                        // As for px_type, an unrecognised px_done code is
                                                        // only a warning and clears firstReport.
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, "Unrecognized code '" + statusValue.ToKeyDisplayText() + "' in field 'pnoml." + value.Value + "'. Recognized codes are '[Empty], A, N, Y'", "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }
                                            break;

                                        #endregion

                                        #region px_fvalue

                                        // px_fvalue uses the same limits as px_value but reports
                                        // errors rather than warnings, and its messages describe
                                        // an allowed range rather than an expected one.
                                        case "px_fvalue":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalSmallerThanExpectedValue))
                                            {
                                                // Must not be a value exceeding the -99,999,999,999 limits
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Lower limit for the field
                                                    var minValue = new decimal(0) - 99999999999;

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsLess<decimal>(value.Key, minValue))
                                                    {
                                                        // For example, -150,000,000,000 is below
                                                        // -99,999,999,999 and gives this error.
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, string.Format("Field 'pnoml.px_fvalue' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }

                                            // The upper side of px_fvalue's range,
                                            // 999,999,999,999, is one digit wider than its lower
                                            // side.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalGreaterThanExpectedValue))
                                            {
                                                // Must not be a value exceeding the 999,999,999,999 limits
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Upper limit for the field
                                                    var maxValue = new decimal(0) + 999999999999;

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsGreater<decimal>(value.Key, maxValue))
                                                    {
                                                        // For example, 1,500,000,000,000 is above
                                                        // 999,999,999,999 and gives this error.
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, string.Format("Field 'pnoml.px_fvalue' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }
                                            break;

                                        #endregion

                                        #region px_fcrate

                                        // px_fcrate limits are one digit narrower than px_value's:
                                        // -9,999,999,999 to 99,999,999,999, reported as warnings.
                                        case "px_fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalSmallerThanExpectedValue))
                                            {
                                                // Must not be a value exceeding the -9,999,999,999 limits
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Lower limit for the field
                                                    var minValue = new decimal(0) - 9999999999;

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsLess<decimal>(value.Key, minValue))
                                                    {
                                                        // For example, -12,000,000,000 is below
                                                        // -9,999,999,999 and is reported as a warning.
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, string.Format("Field 'pnoml.px_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }

                                            // The upper limit for px_fcrate is 99,999,999,999, ten
                                            // times the size of its lower limit.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalGreaterThanExpectedValue))
                                            {
                                                // Must not be a value exceeding the 99,999,999,999 limits
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Upper limit for the field
                                                    var maxValue = new decimal(0) + 99999999999;

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsGreater<decimal>(value.Key, maxValue))
                                                    {
                                                        // For example, 120,000,000,000 is above
                                                        // 99,999,999,999 and is reported as a warning.
                                                        HealthCheckerFeedback.LogTableWarning("pnoml", dataReader, string.Format("Field 'pnoml.px_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }
                                            break;

                                        #endregion

                                        #region px_fcdec

                                        // px_fcdec must lie between 0 and 9, and out-of-range
                                        // values are errors. Because the lower limit is itself 0,
                                        // excluding zero changes nothing here: any negative value
                                        // is still caught.
                                        case "px_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalSmallerThanExpectedValue))
                                            {
                                                // Must not be a value below 0
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Lower limit for the field
                                                    var minValue = new decimal(0);

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsLess<decimal>(value.Key, minValue))
                                                    {
                                                        // For example, -1 is below 0 and gives this error.
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, string.Format("Field 'pnoml.px_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }


                                            // Upper side of the 0 to 9 range for px_fcdec.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalGreaterThanExpectedValue))
                                            {
                                                // Must not be a value exceeding 9
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Upper limit for the field
                                                    var maxValue = new decimal(0) + 9;

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsGreater<decimal>(value.Key, maxValue))
                                                    {
                                                        // For example, 12 is above 9 and gives this error.
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, string.Format("Field 'pnoml.px_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }

                                            break;

                                        #endregion

                                        #region px_jrnl

                                        // px_jrnl limits run from -9,999,999 to 99,999,999, and
                                        // out-of-range values are errors.
                                        case "px_jrnl":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalSmallerThanExpectedValue))
                                            {
                                                // Must not be a value exceeding the -9,999,999 limits
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Lower limit for the field
                                                    var minValue = new decimal(0) - 9999999;

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsLess<decimal>(value.Key, minValue))
                                                    {
                                                        // For example, -10,000,000 is below -9,999,999 and
                                                        // gives this error.
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, string.Format("Field 'pnoml.px_jrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }


                                            // The upper limit is ten times the size of the lower
                                            // limit, as with px_fcrate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalGreaterThanExpectedValue))
                                            {
                                                // Must not be a value exceeding the 99,999,999 limits
                                                if (!dataReader.IsDBNull(value.Key))
                                                {
                                                    // Holder for value
                                                    var testNumberValue = dataReader.GetDecimalSafe(value.Key);

                                                    // Upper limit for the field
                                                    var maxValue = new decimal(0) + 99999999;

                                                    // 0 Allowed as code is for ignore
                                                    if (testNumberValue != 0 && dataReader.FieldValueIsGreater<decimal>(value.Key, maxValue))
                                                    {
                                                        // For example, 100,000,000 is above 99,999,999 and
                                                        // gives this error.
                                                        HealthCheckerFeedback.LogTableError("pnoml", dataReader, string.Format("Field 'pnoml.px_jrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", testNumberValue), "id", "Unique ID", firstReport);

                                                        // Stop reporting after first error
                                                        firstReport = false;
                                                    }
                                                }
                                            }
                                            // Last case. A name in allFields without a matching
                                            // label here would pass through the switch with no
                                            // check.
                                            break;

                                            #endregion
                                    }
                                }
                            }

                        }

                        // Close the connection to the dataset and cleanup
                        dataReader.Close();
                        // The reader is closed once the loop ends, whether it reached the last
                        // record or stopped on cancellation, and before the end time is logged.
                        // Setting the local to null only drops the reference.
                        dataReader = null;
                    }

                    // Log the end time for this check
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pnoml,Summary,Invalid values");
                }

                // Only do if requested
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    // Log the start time for this check
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pnoml,Summary,Duplicates");

                    // Only check when not cancelled, not a pre-migration check and the id column exists
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && columns.Contains("id"))
                    {
                        // Give log feedback that checks are in the process of running
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Get a data reader
                        var dataReader = Database.GetDataReader("SELECT id, count(*) FROM pnoml GROUP BY id HAVING count(*) > 1", "pnoml", "");

                        // Confirm that we got a reader back
                        if (dataReader != null)
                        {
                            // Loop through all the records in the table
                            var counter = 0;

                            // Each returned row is one id that occurs more than once, and the id
                            // is logged through GetExpression. Only the first row, and then each
                            // row where counter has just wrapped from 100,000 back to 0, is
                            // flagged as a first report. Cancellation is not tested inside this
                            // loop.
                            while (dataReader.Read())
                            {
                                // Report on issue
                                HealthCheckerFeedback.LogTableError("pnoml", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);

                                // Increment the counter
                                counter += 1;

                                // Stop infinite counting
                                if (counter == 100000) counter = 0;
                            }

                            // Close the connection to the dataset and cleanup
                            dataReader.Close();
                            // Closing the reader here mirrors the cleanup after the record pass.
                            dataReader = null;
                        }
                    }

                    // Log the end time for this check
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pnoml,Summary,Duplicates");
                }
            }

            // Say phase this has ended
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
