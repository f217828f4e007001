/*
 * Checks the wgarc table (logged as "Group Archive") for bad data and reports each finding through
 * HealthCheckerFeedback. Once it confirms the table exists, it reads the column names and uses the
 * enabled rule types to decide which fields get which checks. It then makes one pass over every
 * row, testing that mandatory fields can be read, that dates are not too old, that key fields are
 * not empty, and that wga_fnlpyp is in range. Separate grouped queries then look for duplicate
 * keys and for wgarc rows with no parent row in wgrup. Each pass reuses the same table-header
 * flag, and each stops early if the process is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Methods

        /// <summary>
        /// Runs its phases in a fixed order: the row scan, then duplicates, then orphans. Each
        /// phase opens its own reader and closes it before the next phase starts.
        /// </summary>
        void ValidateTable_wgarc()
        {
            // Paired with the LogPhaseEnd call at the end of the method, which runs even when the
            // table does not exist. The phase is therefore always opened and closed in the log.
            HealthCheckerFeedback.LogPhaseStart("Table wgarc", "wgarc", "Group Archive");

            // Validate the wgarc table structure to check the data type definitions etc.
            if (Database.DoesTableExist("wgarc"))
            {
                // Each field list below is built only from columns this array contains. A table
                // that lacks a column gets no check for it, so the indexer reads further down
                // cannot fail on a missing name.
                string[] keyFieldNames = Database.GetAllFieldNames("wgarc", "");

                // Create a list of the mandatory key fields
                List<string> mandatoryFieldNames = new List<string>();

                // Could be problem, empty id field
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValuesRule) && keyFieldNames.Contains("id")) 
                    mandatoryFieldNames.Add("id");

                // Could be problem, could be a currency value
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValuesRule) && keyFieldNames.Contains("wga_fnlpyp")) 
                    mandatoryFieldNames.Add("wga_fnlpyp");

                // Create a list of date fields that should be checked for valid values
                List<KeyValuePair<int, string>> checkDateFieldNames = new List<KeyValuePair<int, string>>();

                // Could be problem, empty datecreated field
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesRule) && keyFieldNames.Contains("datecreated"))
                    checkDateFieldNames.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                // Could be problem, empty datemodified field
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesRule) && keyFieldNames.Contains("datemodified"))
                    checkDateFieldNames.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // As with the created and modified dates, wga_fnlpyd is checked for invalid dates
                // only when InvalidValuesRule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesRule) && keyFieldNames.Contains("wga_fnlpyd"))
                    checkDateFieldNames.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("wga_fnlpyd") + 1, "wga_fnlpyd"));

                // wga_fnlapd gets the same date check as the fields above.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesRule) && keyFieldNames.Contains("wga_fnlapd"))
                    checkDateFieldNames.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("wga_fnlapd") + 1, "wga_fnlapd"));

                // sq_crdate gets the same date check as the fields above.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesRule) && keyFieldNames.Contains("sq_crdate"))
                    checkDateFieldNames.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                // Create a list of the fields that have constraints ensuring the fields are not empty
                List<KeyValuePair<int, string>> checkEmptyFields = new List<KeyValuePair<int, string>>();

                // The empty-field list is built whatever rules are enabled. The rule checks happen
                // later, inside the switch for each field, so a field can be listed here and still
                // never be tested.
                if (keyFieldNames.Contains("id")) 
                    checkEmptyFields.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("id") + 1, "id"));

                // Each entry pairs a reader ordinal with a field name. The +1 skips the recno
                // column that the select query puts first. For example, a field at index 3 of
                // keyFieldNames is read at ordinal 4.
                if (keyFieldNames.Contains("datecreated")) 
                    checkEmptyFields.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                // datemodified is tested the same way as datecreated in the switch below.
                if (keyFieldNames.Contains("datemodified")) 
                    checkEmptyFields.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // state is treated as empty when it is null or when it reads as zero.
                if (keyFieldNames.Contains("state")) 
                    checkEmptyFields.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("state") + 1, "state"));

                // wga_fnlpyp is listed here, but its case in the switch runs range checks rather
                // than an emptiness test.
                if (keyFieldNames.Contains("wga_fnlpyp")) 
                    checkEmptyFields.Add(new KeyValuePair<int, string>(keyFieldNames.GetArrayIndex("wga_fnlpyp") + 1, "wga_fnlpyp"));

                //  No need to perform data, duplicate key and referential integrity checks if the table structure is not correct.
                if ((mandatoryFieldNames.Count > 0) || (checkDateFieldNames.Count > 0) || (checkEmptyFields.Count > 0))
                {
                    // Check for invalid key field values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Paired with the LogEndTime call after the row scan, so the timing is
                    // recorded even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wgarc,Summary,Invalid values");

                    // Read all the records in the wgarc file
                    OleDbDataReader wgarcReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wgarc", "wgarc", "");

                    // If the reader is null, the whole row scan is skipped. Only the start and end
                    // times are logged.
                    if (wgarcReader != null)
                    {
                        // recordIndex and batch only drive the progress messages. They have no
                        // effect on which rows are checked.
                        int recordIndex = 0;
                        // Starts as true so the table header is logged with the first finding
                        // only. Every error path in the scan sets it to false after logging.
                        bool logTableHeader = true;
                        // Counts how many times recordIndex has reached 100000. The count is shown
                        // in the progress message.
                        int batch = 0;
                        // Holds the last value read in the readability test. The value itself is
                        // never used.
                        string value = string.Empty;

                        // Loop through all the wagarc records...
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && wgarcReader.Read())
                        {
                            // Find the mandatory fields that cannot be read as their value would make the table unreadable, catastrohpic error!
                            List<string> unreadableFields = new List<string>();

                            // Reading each mandatory field as a string is only a test of whether
                            // the provider can produce a value for it. Failures are logged against
                            // the row's wga_group and wga_year.
                            foreach (string mandatoryFieldName in mandatoryFieldNames)
                            {
                                // Any exception here is caught, so one bad field neither stops the
                                // scan nor skips the other fields.
                                try
                                {
                                    // Indexing by name relies on the field being in keyFieldNames.
                                    // That is guaranteed because mandatoryFieldNames only holds
                                    // names found there.
                                    value = wgarcReader[mandatoryFieldName].ToString();
                                }
                                catch (InvalidOperationException ioe)
                                {
                                    // The provider's decimal error gets a clearer message about
                                    // the value being too large. Any other
                                    // InvalidOperationException reports the provider's own
                                    // message.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Cannot read value from 'wgarc." + mandatoryFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Cannot read value from 'wgarc." + mandatoryFieldName + "'. Reason: " + ioe.Message + ".", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);

                                    // Only this branch marks the field as unreadable in the
                                    // current row. The empty-field switch later skips such fields
                                    // so it does not read them again.
                                    unreadableFields.Add(mandatoryFieldName);
                                    // Clears the header flag so that later findings in the same
                                    // table are logged without repeating the header.
                                    logTableHeader = false;
                                }
                                catch (Exception e)
                                {
                                    // Other exceptions are logged but do not add the field to
                                    // unreadableFields, so the empty-field checks still run on it.
                                    HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Cannot read value from 'wgarc." + mandatoryFieldName + "'. Reason: " + e.Message + ".", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);
                                    logTableHeader = false;
                                }

                                // Counts up on each pass through the mandatory-field loop. When it
                                // reaches 100000 a progress message is logged and the count starts
                                // again.
                                recordIndex++;

                                // For example, after 200000 increments the messages "batch 1" and
                                // "batch 2" have been logged and recordIndex is back at 0.
                                if (recordIndex == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    recordIndex = 0;
                                }
                            }

                            // Dates from 1753 to 1898 give a warning, and dates before 1753 give
                            // an error. For example, 1700 is an error, 1850 is a warning and 1950
                            // passes. Null dates are skipped.
                            foreach (KeyValuePair<int, string> checkDateField in checkDateFieldNames)
                            {
                                // Date findings always pass true as the header argument and are
                                // keyed by id, not by the group and year used elsewhere.
                                if (!wgarcReader.IsDBNull(checkDateField.Key) && (wgarcReader.GetDateTime(checkDateField.Key).Year < 1899))
                                {
                                    // The same ordinal is read again to get the date for the year
                                    // test and the message.
                                    DateTime myDate = wgarcReader.GetDateTime(checkDateField.Key);

                                    // Could be serious problem, date too early to be valid!
                                    if (myDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Invalid date '" + myDate.ToString("dd/MM/yyyy") + "' in field '" + checkDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("wgarc", wgarcReader, "Suspect date '" + myDate.ToString("dd/MM/yyyy") + "' in field '" + checkDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // The Contains test comes first so that the indexer is never used on a
                            // table without a state column. When state is "2", the empty-field
                            // findings below are logged as warnings instead of errors.
                            bool stateFieldHasValue1 = keyFieldNames.Contains("state") && wgarcReader["state"].ToString() == "2";

                            // Each entry's Key is the reader ordinal and its Value is the field
                            // name that picks the case below.
                            foreach (KeyValuePair<int, string> checkEmptyField in checkEmptyFields)
                            {
                                // Make sure we didn't have problems reading the field data from the table record
                                if (!unreadableFields.Contains(checkEmptyField.Value))
                                {
                                    // The case labels must match the names added to
                                    // checkEmptyFields exactly. A listed name with no matching
                                    // case is silently ignored.
                                    switch (checkEmptyField.Value)
                                    {
                                        // Key field cannot be empty
                                        case "id":
                                            // The empty-value rule is checked inside each case, so
                                            // turning it off skips the case even though the field
                                            // is still listed.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesRule))
                                            {
                                                // Null always counts as empty. Zero counts as empty
                                                // only outside a pre-migration check, so a zero id
                                                // is accepted there.
                                                if (wgarcReader.IsDBNull(checkEmptyField.Key) || (wgarcReader.GetDecimalSafe(checkEmptyField.Key) == (decimal)0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // The message text is the same in both branches;
                                                    // only the severity changes with
                                                    // stateFieldHasValue1.
                                                    if (stateFieldHasValue1)
                                                        HealthCheckerFeedback.LogTableWarning("wgarc", wgarcReader, "Field 'wgarc.id' value is empty but should have a value", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Field 'wgarc.id' value is empty but should have a value", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);

                                                    // Clears the header flag for the findings that
                                                    // follow.
                                                    logTableHeader = false;
                                                }
                                            }
                                            break;

                                        // A null value or a value equal to VariantBlankDate counts
                                        // as an empty creation date.
                                        case "datecreated":
                                            // The empty-value rule switch applies here the same
                                            // way as for id.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesRule))
                                            {
                                                // Only non-null values reach GetDateTime, because
                                                // the null test short-circuits first.
                                                if (wgarcReader.IsDBNull(checkEmptyField.Key) || wgarcReader.GetDateTime(checkEmptyField.Key) == VariantBlankDate)
                                                {
                                                    // When stateFieldHasValue1 is true this is a
                                                    // warning; otherwise it is an error.
                                                    if (stateFieldHasValue1)
                                                        HealthCheckerFeedback.LogTableWarning("wgarc", wgarcReader, "Field 'wgarc.datecreated' value is empty but should have a value", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Field 'wgarc.datecreated' value is empty but should have a value", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);

                                                    // Clears the header flag for the findings that
                                                    // follow.
                                                    logTableHeader = false;
                                                }
                                            }
                                            // Leaves the switch, so no other case runs for this
                                            // field.
                                            break;

                                        // The modified date uses the same blank-date rule as the
                                        // creation date.
                                        case "datemodified":
                                            // The empty-value rule switch applies here the same
                                            // way as for id.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesRule))
                                            {
                                                // A null value or a value equal to VariantBlankDate
                                                // counts as empty.
                                                if (wgarcReader.IsDBNull(checkEmptyField.Key) || wgarcReader.GetDateTime(checkEmptyField.Key) == VariantBlankDate)
                                                {
                                                    // Same choice between warning and error as in the
                                                    // other empty checks.
                                                    if (stateFieldHasValue1)
                                                        HealthCheckerFeedback.LogTableWarning("wgarc", wgarcReader, "Field 'wgarc.datemodified' value is empty but should have a value", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Field 'wgarc.datemodified' value is empty but should have a value", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);

                                                    // Clears the header flag for the findings that
                                                    // follow.
                                                    logTableHeader = false;
                                                }
                                            }
                                            // Leaves the switch, so no other case runs for this
                                            // field.
                                            break;

                                        // A null state or a state that reads as zero through
                                        // GetInt16Safe counts as empty.
                                        case "state":
                                            // The empty-value rule switch applies here the same
                                            // way as for id.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValuesRule))
                                            {
                                                // The null test comes first, so GetInt16Safe only
                                                // sees non-null values.
                                                if (wgarcReader.IsDBNull(checkEmptyField.Key) || wgarcReader.GetInt16Safe(checkEmptyField.Key) == 0)
                                                {
                                                    // A state of "2", set earlier, also downgrades this
                                                    // finding to a warning.
                                                    if (stateFieldHasValue1)
                                                        HealthCheckerFeedback.LogTableWarning("wgarc", wgarcReader, "Field 'wgarc.state' value is empty but should have a value", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Field 'wgarc.state' value is empty but should have a value", "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);

                                                    // Clears the header flag for the findings that
                                                    // follow.
                                                    logTableHeader = false;
                                                }
                                            }
                                            // Leaves the switch, so no other case runs for this
                                            // field.
                                            break;

                                            // The range checks below are each gated by their own
                                            // rule and accept values from -9 to 99. Zero is always
                                            // skipped. For example, -10 is reported as below the
                                            // minimum, 120 as above the maximum, and 50 passes.
                                            case "wga_fnlpyp":
                                                // The lower bound is checked only when the less-than
                                                // rule is enabled, separately from the upper bound.
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsLessThanValueRule))
                                                {
                                                    // A null value skips the lower-bound test, so no
                                                    // decimal is read for it.
                                                    if (!wgarcReader.IsDBNull(checkEmptyField.Key))
                                                    {
                                                        // The value is read here only for the zero test and
                                                        // the message. The comparison itself is done by
                                                        // FieldValueIsLess.
                                                        decimal wga_fnlpyp = wgarcReader.GetDecimalSafe(checkEmptyField.Key);
                                                        // -9 is the smallest value accepted without an
                                                        // error.
                                                        decimal minValue = -9;

                                                        // Because of the zero test, a zero value is never
                                                        // reported even though it lies within the range.
                                                        if (wga_fnlpyp != (decimal)0 && wgarcReader.FieldValueIsLess<decimal>(checkEmptyField.Key, minValue))
                                                        {
                                                            // The message shows both the stored value and the
                                                            // minimum it broke.
                                                            HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, String.Format("Field 'wgarc.wga_fnlpyp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", wga_fnlpyp, minValue), "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);
                                                            // Clears the header flag for the findings that
                                                            // follow.
                                                            logTableHeader = false;
                                                        }
                                                    }
                                                }

                                                // Check reported values against allowed field sizes
                                                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsGreaterThanValueRule))
                                                {
                                                    // A null value skips the upper-bound test as well.
                                                    if (!wgarcReader.IsDBNull(checkEmptyField.Key))
                                                    {
                                                        // The value is read again so that this block does
                                                        // not depend on the lower-bound block having run.
                                                        decimal wga_fnlpyp = wgarcReader.GetDecimalSafe(checkEmptyField.Key);
                                                        // 99 is the largest value accepted without an error.
                                                        decimal maxValue = 99;

                                                        // A zero value is skipped here too, whatever the
                                                        // maximum.
                                                        if (wga_fnlpyp != (decimal)0 && wgarcReader.FieldValueIsGreater<decimal>(checkEmptyField.Key, maxValue))
                                                        {
                                                            // The message shows both the stored value and the
                                                            // maximum it broke.
                                                            HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, String.Format("Field 'wgarc.wga_fnlpyp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", wga_fnlpyp, maxValue), "wga_group|wga_year", "Payroll group code|Tax year of archive", logTableHeader);
                                                            // Clears the header flag for the findings that
                                                            // follow.
                                                            logTableHeader = false;
                                                        }
                                                    }
                                                }
                                                // Both range checks can report on the same row when
                                                // both rules are enabled, but a single value can
                                                // break at most one of the two bounds.
                                                break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it ran through every
                        // row or stopped because of cancellation.
                        wgarcReader.Close();
                        // Setting the variable to null stops any later use of the closed reader.
                        wgarcReader = null;
                    }

                    // Ends the "Invalid values" timing started before the scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgarc,Summary,Invalid values");
                }

                // Check for duplicated table key fields, there should not be any
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValuesRule))
                {
                    // The duplicate-check timing wraps both of the grouped queries below.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wgarc,Summary,Duplicates");

                    // The group-and-year check runs only when both columns exist and the process
                    // has not been cancelled.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && keyFieldNames.Contains("wga_group") && keyFieldNames.Contains("wga_year"))
                    {
                        // Logged before the query runs, so the progress message shows up while the
                        // grouping is being done.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one wga_group and wga_year pair that occurs more
                        // than once, not each duplicated record.
                        OleDbDataReader wgarcReader = Database.GetDataReader("SELECT wga_group, wga_year, count(*) FROM wgarc GROUP BY wga_group, wga_year HAVING count(*) > 1", "wgarc", "");

                        // A null reader skips this check without logging any finding.
                        if (wgarcReader != null)
                        {
                            // Here recordIndex only controls the header: it is logged with the
                            // first finding and again each time the count goes back to 0.
                            int recordIndex = 0;

                            // Unlike the row scan, this loop does not check for cancellation
                            // between rows.
                            while (wgarcReader.Read())
                            {
                                // GetExpression builds the displayed key from the columns named in
                                // the pipe-separated list.
                                HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Duplicate values '" + wgarcReader.GetExpression("wga_group|wga_year") + "' found in 'wga_group|wga_year'. This should be unique.",
                                                                    "wga_group|wga_year", "Payroll group code|Tax year of archive", recordIndex == 0);
                                // The count starts again at 100000, so the header is repeated once
                                // for every 100000 duplicate groups.
                                recordIndex++;

                                if (recordIndex == 100000)
                                    recordIndex = 0;
                            }
                            // The reader is closed before the id query opens a new one.
                            wgarcReader.Close();
                            // Setting the variable to null stops any later use of the closed
                            // reader.
                            wgarcReader = null;
                        }
                    }

                    // The duplicate-id check is skipped in a pre-migration check, matching the way
                    // a zero id is accepted there.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && keyFieldNames.Contains("id"))
                    {
                        // The same progress text is logged again for the second duplicate query.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once.
                        OleDbDataReader wgarcReader = Database.GetDataReader("SELECT id, count(*) FROM wgarc GROUP BY id HAVING count(*) > 1", "wgarc", "");

                        // A null reader skips this check without logging any finding.
                        if (wgarcReader != null)
                        {
                            // Controls the header in the same way as in the group-and-year query.
                            int recordIndex = 0;

                            // The findings here are keyed by id rather than by group and year.
                            while (wgarcReader.Read())
                            {
                                // GetExpression builds the displayed value of the duplicated id.
                                HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Duplicate values '" + wgarcReader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                                    "id", "Unique ID", recordIndex == 0);
                                // The count starts again at 100000, as in the query above.
                                recordIndex++;

                                // Reaching 100000 sets the count back to zero.
                                if (recordIndex == 100000)
                                    recordIndex = 0;
                            }
                            // The reader is closed before the orphan check starts.
                            wgarcReader.Close();
                            // Setting the variable to null stops any later use of the closed
                            // reader.
                            wgarcReader = null;
                        }
                    }

                    // Ends the timing that wraps both duplicate queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgarc,Summary,Duplicates");
                }

                // The orphan check needs wga_group in wgarc and wg_group in wgrup. If either is
                // missing, the join is not attempted.
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityRule))
                {
                    // Check for orphans on parent tables
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && keyFieldNames.Contains("wga_group"))
                    {
                        // Paired with the LogEndTime call that comes after the wg_group test, so
                        // it is logged whether or not the query runs.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wgarc,wgrup,Orphans");
                        // Logged before the parent table's columns are read.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's field names are read only to confirm that the join column
                        // exists.
                        string[] wgrupFieldNames = Database.GetAllFieldNames("wgrup", "wgarc");

                        // If wgrup has no wg_group column, no orphan query is run and nothing is
                        // reported.
                        if (wgrupFieldNames.Contains("wg_group"))
                        {
                            // Read all the records from wgarc that have no matching parent record in wgrup identified with the foreign key
                            OleDbDataReader wgarcReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wgarc child LEFT OUTER JOIN wgrup parent on child.wga_group == parent.wg_group where IsNull(parent.wg_group) and (1=1) ", "wgarc", "");

                            // A null reader skips the orphan reporting.
                            if (wgarcReader != null)
                            {
                                // Controls the header in the same way as in the duplicate queries.
                                int recordIndex = 0;

                                // Each row read here is a full wgarc record with no matching
                                // parent, reported under its group and year.
                                while (wgarcReader.Read())
                                {
                                    // ToKeyDisplayText formats the unmatched wga_group value for
                                    // the message.
                                    HealthCheckerFeedback.LogTableError("wgarc", wgarcReader, "Referential integrity issue. No matching record can be found in 'wgrup' for foreign key '" + wgarcReader["wga_group"].ToKeyDisplayText() + "'",
                                        "wga_group|wga_year", "Payroll group code|Tax year of archive", recordIndex == 0);
                                    // The count starts again at 100000, so the header is repeated
                                    // once for every 100000 orphans.
                                    recordIndex++;

                                    // Reaching 100000 sets the count back to zero.
                                    if (recordIndex == 100000)
                                        recordIndex = 0;
                                }
                                // The reader is closed once all orphans have been reported.
                                wgarcReader.Close();
                                // Setting the variable to null stops any later use of the closed
                                // reader.
                                wgarcReader = null;
                            }
                        }

                        // Ends the wgrup orphan timing started above.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wgarc,wgrup,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgarc,Orphans");
                }
            }

            // Show the number of exceptions found
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
