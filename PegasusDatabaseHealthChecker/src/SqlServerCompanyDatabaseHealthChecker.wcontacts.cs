/*
 * Runs the health checks for the wcontacts table on SQL Server as one phase of a partial checker
 * class. It first builds lists of columns to test, filtered by which columns exist and which rule
 * types are enabled. Then it streams every row through one SELECT * reader, testing unreadable
 * values, old dates, empty required values and e-mail formats. After that it runs grouped queries
 * for duplicate wcn_ref and id values and a join query for contacts whose wcn_ref has no wname
 * row. Every finding goes to HealthCheckerFeedback, with phase and timing marks around each stage;
 * cancellation is checked between rows and before each later query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// SQL Server Health Check
    /// </summary>
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region wcontacts

        /// <summary>
        /// Validate Table <c>wcontacts</c>
        /// </summary>
        private void ValidateTable_wcontacts()
        {
            // Mark start of this section		
            HealthCheckerFeedback.LogPhaseStart("Table wcontacts", "wcontacts", "Employee Contacts");

            // Make sure table exists
            if (Database.DoesTableExist("wcontacts"))
            {
                // Get Field Names
                var Fields = Database.GetAllFieldNames("wcontacts", "");

                // Create List to hold numeric fields which cannot contain nulls
                var DoNotAllowNullsFieldNames = new List<string>();
                // The null list is filled only when the DoNotAllowNulls rule is enabled, and only
                // with columns that really exist in the table, so an empty list means the per-row
                // read test below does nothing and the row counter never moves.
                if (DoCheckRule(HealthCheckerRuleTypes.DoNotAllowNulls))
                {
                    // Only id is tested here; a column missing from the table is silently left out
                    // rather than reported.
                    if (Fields.Contains("id")) DoNotAllowNullsFieldNames.Add("id");
                }

                // Create List to hold date fields which cannot contain nulls
                var DoNotAllowNullDatesFieldNames = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's position in Fields with its name, and that
                // position is later used as the reader ordinal, so this relies on SELECT *
                // returning columns in the same order GetAllFieldNames lists them.
                if (DoCheckRule(HealthCheckerRuleTypes.DoNotAllowNullDates))
                {
                    // If datecreated exists, it is added with its Fields index as the ordinal used
                    // when testing that column's date in each row.
                    if (Fields.Contains("datecreated")) DoNotAllowNullDatesFieldNames.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated"), "datecreated"));
                }
                // The same rule test is repeated for each date column, so turning the rule off
                // drops all three together.
                if (DoCheckRule(HealthCheckerRuleTypes.DoNotAllowNullDates))
                {
                    if (Fields.Contains("datemodified")) DoNotAllowNullDatesFieldNames.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DoNotAllowNullDates))
                {
                    // wcn_cnfdte gets the old-date test only; it has no case in the empty-value
                    // switch below.
                    if (Fields.Contains("wcn_cnfdte")) DoNotAllowNullDatesFieldNames.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("wcn_cnfdte"), "wcn_cnfdte")); 
                }

                // Create list of fields which cannot contain invalid values
                var FieldsToCheckForInvalidValues = new List<KeyValuePair<int, string>>();
                // This list is built regardless of rule settings; each switch case below checks
                // its own rule, so a column listed here may still be skipped per row.
                if (Fields.Contains("id")) FieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("id"), "id"));
                // datecreated is listed for the empty test; it counts as empty when null or equal
                // to VariantBlankDate.
                if (Fields.Contains("datecreated")) FieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datecreated"), "datecreated"));
                if (Fields.Contains("datemodified")) FieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("datemodified"), "datemodified"));
                // state is read separately per row to choose warning or error, and is also tested
                // here for being null or zero.
                if (Fields.Contains("state")) FieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("state"), "state"));
                if (Fields.Contains("wcn_ref")) FieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("wcn_ref"), "wcn_ref"));
                // The two e-mail columns are tested against a pattern rather than for emptiness,
                // and only ever produce warnings.
                if (Fields.Contains("wcn_ework")) FieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("wcn_ework"), "wcn_ework"));
                if (Fields.Contains("wcn_ehome")) FieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(Fields.GetArrayIndex("wcn_ehome"), "wcn_ehome"));

                // Are there any checks to perform?
                if (DoNotAllowNullsFieldNames.Count > 0 || DoNotAllowNullDatesFieldNames.Count > 0 || FieldsToCheckForInvalidValues.Count > 0)
                {
                    // Create Table Records Message
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Mark start of performance monitoring per table
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcontacts,Summary,Invalid values");

                    // Get SQL Data Reader
                    SqlDataReader TableReader = Database.GetDataReader("SELECT * FROM [wcontacts]", "wcontacts", "");
                    // When no reader is returned the row scan is skipped, but the end timing mark
                    // below is still logged so start and end stay paired.
                    if (TableReader != null)
                    {
                        // The counter increases once per column in the null list per row, not once
                        // per row; with only id in that list the two are the same.
                        int RecordCount = 0; // Need this to count how many records have been processed
                        // IsFirstRow is passed to each logging call and cleared after the first
                        // issue is logged, so only the first logged entry of this scan carries
                        // true.
                        bool IsFirstRow = true; // Need this to produce a summary output when no data or only one record (will interfere with the 100,000 interval)
                        // BatchCount numbers the progress messages; with 250,000 counted reads it
                        // reaches 2, giving messages for batch 1 and batch 2.
                        int BatchCount = 0;
                        // CurrentString1 is shared across rows; each read simply overwrites it.
                        string CurrentString1 = string.Empty;

                        // Loop through rows
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && TableReader.Read())
                        {
                            // Rebuilt for every row, this holds columns whose read failed with
                            // InvalidOperationException so the later switch skips them for that
                            // row only.
                            List<string> CheckValueDiscard = new List<string>();

                            // Loop through all fields where type is not nullable in A4LDataDictionary and then check field does not contain any null values
                            foreach (string FieldName in DoNotAllowNullsFieldNames)
                            {
                                // Reading and converting the value inside the try means a value
                                // the provider cannot convert raises an exception here instead of
                                // stopping the whole scan.
                                try
                                {
                                    // The indexer looks the column up by name, unlike the later
                                    // checks which use the stored ordinal.
                                    CurrentString1 = TableReader[FieldName].ToString();
                                }
                                catch (InvalidOperationException Ex)
                                {
                                    // A provider decimal failure gets a message pointing at an
                                    // oversized value; any other InvalidOperationException text is
                                    // quoted as the reason.
                                    if (Ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Cannot read value from 'wcontacts." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold." , "wcn_ref", "Employee Reference", IsFirstRow);
                                    else HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Cannot read value from 'wcontacts." + FieldName + "'. Reason: " + Ex.Message + ".", "wcn_ref", "Employee Reference", IsFirstRow);
                                    // Discarding the column stops the switch below from reading
                                    // the same bad value again and raising a second exception.
                                    CheckValueDiscard.Add(FieldName);
                                    IsFirstRow = false; 
                                }
                                catch (Exception Ex)
                                {
                                    // Other exceptions are logged but the column is not added to
                                    // CheckValueDiscard, so the switch below still tests it for
                                    // that row.
                                    HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Cannot read value from 'wcontacts." + FieldName + "'. Reason: " + Ex.Message + ".", "wcn_ref", "Employee Reference", IsFirstRow);
                                    // Clearing the flag here keeps later log calls in this scan
                                    // from being treated as the first.
                                    IsFirstRow = false;
                                }

                                // Increment Record Count
                                RecordCount++;

                                // Every 100,000 create a batch count message and reset the Record Count
                                if (RecordCount == 100000)
                                {
                                    // Reaching 100,000 bumps the batch number, reports progress
                                    // and restarts the count, so messages appear every 100,000
                                    // counted reads.
                                    BatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchCount));
                                    RecordCount = 0;
                                }
                            }

                            // Loop through date fields not allowed to contain null and check for nulls
                            foreach (KeyValuePair<int, string> KeyValuePair in DoNotAllowNullDatesFieldNames)
                            {
                                // Check for null
                                if (!TableReader.IsDBNull(KeyValuePair.Key))
                                {
                                    // Null values skip this test entirely; only a stored date is
                                    // checked for its year.
                                    DateTime CurrentDate = TableReader.GetDateTime(KeyValuePair.Key);

                                    // Years from 1753 to 1898 give a warning, earlier years an
                                    // error, and 1899 or later nothing; for example 1800 warns,
                                    // 1700 errors and 1899 passes.
                                    if (CurrentDate.Year < 1899)
                                    {
                                        // Exclude 01-01-1753, this is flagged later as an invalid date
                                        if (CurrentDate.Year < 1753) HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Invalid date '" + CurrentDate.ToString("dd/MM/yyyy") + "' in field '" + KeyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else HealthCheckerFeedback.LogTableWarning("wcontacts", TableReader, "Suspect date '" + CurrentDate.ToString("dd/MM/yyyy") + "' in field '" + KeyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Records with a state of 2 report empty values as warnings rather than errors
                            bool ChecksForVisibleColumnsAreValid = false;
                            // Without a state column the flag stays false, so every empty-value
                            // finding below is logged as an error.
                            if (Fields.Contains("state"))
                                ChecksForVisibleColumnsAreValid = TableReader["state"].ToString() == "2" ? true : false;

                            // Loop through check-required fields and look for a problem
                            foreach (KeyValuePair<int, string> KeyValuePair in FieldsToCheckForInvalidValues)
                            {
                                // Columns whose read failed earlier in this row are skipped, which
                                // avoids repeating the same failure as an empty-value finding.
                                if (!CheckValueDiscard.Contains(KeyValuePair.Value))
                                {
                                    // Each case tests one column under its own rule type; a column
                                    // with no case here is listed but never tested.
                                    switch (KeyValuePair.Value)
                                    {
                                        // id counts as empty when null, or when zero outside a
                                        // pre-migration check; so a zero id in a pre-migration run
                                        // passes, and in a normal run it is reported.
                                        case "id":
                                            // Empty-value tests run only when
                                            // CheckConditionalValues is enabled.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckConditionalValues))
                                            {
                                                // GetInt32Safe is an extension on the reader; the
                                                // null test comes first in the expression, so it
                                                // only runs for non-null values.
                                                if (TableReader.IsDBNull(KeyValuePair.Key) || (TableReader.GetInt32Safe(KeyValuePair.Key) == 0 && !IsPreMigrationHealthCheck)) //Zero's are now valid with the old finds editor caused them pre-migration
                                                {
                                                    // A row whose state is 2 gets a warning here; any
                                                    // other state, including a missing state column,
                                                    // gets an error with the same text.
                                                    if (ChecksForVisibleColumnsAreValid) HealthCheckerFeedback.LogTableWarning("wcontacts", TableReader, "Field 'wcontacts.id' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Field 'wcontacts.id' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    // The flag is cleared only when something was
                                                    // logged, so rows with no issue leave it unchanged.
                                                    IsFirstRow = false;
                                                }
                                            }
                                            // Each case ends with break, so a column is tested by
                                            // one case only.
                                            break;
                                        // datecreated is empty when null or equal to
                                        // VariantBlankDate, the base value treated as a blank
                                        // date.
                                        case "datecreated":
                                            // CheckConditionalValues gates this test, as for the
                                            // other required columns.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckConditionalValues))
                                            {
                                                // Null is tested first so GetDateTime is only called
                                                // on a stored value.
                                                if (TableReader.IsDBNull(KeyValuePair.Key) || TableReader.GetDateTime(KeyValuePair.Key) == VariantBlankDate)
                                                {
                                                    if (ChecksForVisibleColumnsAreValid) HealthCheckerFeedback.LogTableWarning("wcontacts", TableReader, "Field 'wcontacts.datecreated' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Field 'wcontacts.datecreated' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    // As in the other cases, the flag is cleared only
                                                    // after something was logged.
                                                    IsFirstRow = false;
                                                }
                                            }
                                            // The old-date test above and this empty test can both
                                            // report on the same datecreated value in one row.
                                            break;
                                        // datemodified follows the same rule as datecreated: null
                                        // or VariantBlankDate counts as empty.
                                        case "datemodified":
                                            // The same rule type as the other required columns
                                            // decides whether this runs.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckConditionalValues))
                                            {
                                                // Null is tested first so GetDateTime only reads a
                                                // stored value.
                                                if (TableReader.IsDBNull(KeyValuePair.Key) || TableReader.GetDateTime(KeyValuePair.Key) == VariantBlankDate)
                                                {
                                                    if (ChecksForVisibleColumnsAreValid) HealthCheckerFeedback.LogTableWarning("wcontacts", TableReader, "Field 'wcontacts.datemodified' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Field 'wcontacts.datemodified' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    // The flag is cleared only when this row produced a
                                                    // finding.
                                                    IsFirstRow = false;
                                                }
                                            }
                                            // No further checks for datemodified in this switch.
                                            break;
                                        // state is empty when null or 0; a row with state 0 is
                                        // also not state 2, so this finding is logged as an error.
                                        case "state":
                                            // Gated by CheckConditionalValues like the other
                                            // empty-value tests.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckConditionalValues))
                                            {
                                                // The value is read as a 16-bit number through
                                                // GetInt16Safe after the null test.
                                                if (TableReader.IsDBNull(KeyValuePair.Key) || TableReader.GetInt16Safe(KeyValuePair.Key) == 0)
                                                {
                                                    if (ChecksForVisibleColumnsAreValid) HealthCheckerFeedback.LogTableWarning("wcontacts", TableReader, "Field 'wcontacts.state' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Field 'wcontacts.state' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    // Cleared only after a finding is logged.
                                                    IsFirstRow = false;
                                                }
                                            }
                                            // The state case ends here.
                                            break;
                                        // wcn_ref is empty when null or an empty string; it is the
                                        // reference every other finding in this table is keyed by.
                                        case "wcn_ref":
                                            // Gated by CheckConditionalValues like the other
                                            // empty-value tests.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckConditionalValues))
                                            {
                                                // A value of only spaces is compared as it is
                                                // returned by GetStringSafe; the test here is for an
                                                // exactly empty string.
                                                if (TableReader.IsDBNull(KeyValuePair.Key) || TableReader.GetStringSafe(KeyValuePair.Key) == "")
                                                {
                                                    if (ChecksForVisibleColumnsAreValid) HealthCheckerFeedback.LogTableWarning("wcontacts", TableReader, "Field 'wcontacts.wcn_ref' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    else HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Field 'wcontacts.wcn_ref' value is empty but should have a value", "wcn_ref", "Employee Reference", IsFirstRow);
                                                    // Cleared only when the reference was reported
                                                    // empty.
                                                    IsFirstRow = false;
                                                }                                                
                                            }
                                            // The wcn_ref case ends here.
                                            break;
                                        // E-mail columns use the CheckFieldValues rule, not
                                        // CheckConditionalValues, so the two kinds of test can be
                                        // enabled separately.
                                        case "wcn_ework":
                                            // When CheckFieldValues is off, this e-mail column is
                                            // listed but never tested.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValues))
                                            {
                                                // Null and empty addresses are not tested; only a
                                                // stored, non-empty value must match the pattern.
                                                if (!TableReader.IsDBNull(KeyValuePair.Key))
                                                {
                                                    // The string is read through the GetStringSafe
                                                    // extension only after the null test has passed.
                                                    string Value = TableReader.GetStringSafe(KeyValuePair.Key);
                                                    // An empty string is allowed and produces no
                                                    // warning.
                                                    if (!String.IsNullOrEmpty(Value))
                                                    {
                                                        if (!Regex.IsMatch(Value, "^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\\-])([A-Za-z0-9.\\-])*[.][A-Za-z.]{2,6}$"))
                                                        {
                                                            // A mismatch is only a warning, whatever the row's
                                                            // state, and the message quotes the offending value.
                                                            HealthCheckerFeedback.LogTableWarning("wcontacts", TableReader, "Field 'wcontacts.wcn_ework' value '" + Value + "' does not match the expected pattern for this field", "wcn_ref", "Employee Reference", IsFirstRow);
                                                            // Cleared only when this row's work address produced
                                                            // a warning.
                                                            IsFirstRow = false;
                                                        }
                                                    }
                                                }
                                            }
                                            // The wcn_ework case ends here.
                                            break;
                                        // wcn_ehome gets exactly the same pattern test as
                                        // wcn_ework.
                                        case "wcn_ehome":
                                            // Like wcn_ework, this runs only under
                                            // CheckFieldValues.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValues))
                                            {
                                                // A null home address is left untested.
                                                if (!TableReader.IsDBNull(KeyValuePair.Key))
                                                {
                                                    // Read as a string only after the null test.
                                                    string Value = TableReader.GetStringSafe(KeyValuePair.Key);
                                                    // Empty values pass without a warning.
                                                    if (!String.IsNullOrEmpty(Value))
                                                    {
                                                        // Same pattern as the work address, so the same
                                                        // inputs pass or fail for both columns.
                                                        if (!Regex.IsMatch(Value, "^([A-Za-z0-9!#$%&'*+/=?^_`{|}~-])([A-Za-z0-9.!#$%&'*+/=?^_`{|}~-])*[@]([A-Za-z0-9.\\-])([A-Za-z0-9.\\-])*[.][A-Za-z.]{2,6}$"))
                                                        {
                                                            // A mismatch is again only a warning, with the value
                                                            // quoted in the message.
                                                            HealthCheckerFeedback.LogTableWarning("wcontacts", TableReader, "Field 'wcontacts.wcn_ehome' value '" + Value + "' does not match the expected pattern for this field", "wcn_ref", "Employee Reference", IsFirstRow);
                                                            // Cleared only when this row's home address produced
                                                            // a warning.
                                                            IsFirstRow = false;
                                                        }
                                                    }
                                                }
                                            }
                                            // No default case exists, so a listed column without a
                                            // case is ignored.
                                            break;
                                    }
                                }
                            }
                        }

                        // Remember to close the data access objects
                        TableReader.Close();
                        // The local reference is cleared after Close.
                        TableReader = null;
                    }

                    // Mark end of Summary monitoring per table
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcontacts,Summary,Invalid values");
                }

                // Duplicates?
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // Mark start of Summary monitoring per table
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wcontacts,Summary,Duplicates");

                    // This unbraced if governs the whole wcn_ref block, so a cancelled run skips
                    // the query but still logs the end timing mark.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (Fields.Contains("wcn_ref"))
                        {
                            // Create Phase Message
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Get SQL Data Reader
                            SqlDataReader TableReader = Database.GetDataReader("SELECT [wcn_ref], count(*) FROM [wcontacts] GROUP BY [wcn_ref] HAVING count(*) > 1", "wcontacts", "");
                            // When the reader is missing, no duplicates are reported and the stage
                            // ends normally.
                            if (TableReader != null)
                            {
                                // Passing RecordCount == 0 makes the flag true for the first
                                // duplicate and again after every reset at 100,000.
                                int RecordCount = 0; // Need this to count how many records have been processed

                                // Loop through rows
                                while (TableReader.Read())
                                {
                                    // Each result row is one duplicated value, not one per
                                    // duplicate record; three contacts sharing reference E1
                                    // produce a single error, and since GROUP BY gathers NULLs
                                    // into one group, several null references are reported as one
                                    // duplicate too.
                                    HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Duplicate values '" + TableReader.GetExpression("wcn_ref") + "' found in 'wcn_ref'. This should be unique.", "wcn_ref", "Employee Reference", RecordCount == 0);

                                    // Increment Record Count
                                    RecordCount++;
                                    // Resetting at 100,000 keeps the counter bounded and makes the
                                    // flag true again for the next result row.
                                    if (RecordCount == 100000)
                                    {
                                        // Unlike the row scan, no batch message is logged at this
                                        // reset.
                                        RecordCount = 0;
                                    }
                                }

                                // Remember to close the data access objects
                                TableReader.Close();
                                // The local reference is cleared after Close.
                                TableReader = null;
                            }
                        }

                    // Duplicate ids are not checked in a pre-migration run, matching the id empty
                    // test above that accepts zeros then.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        if (Fields.Contains("id"))
                        {
                            // Create Phase Message
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        
                            // Get SQL Data Reader
                            SqlDataReader TableReader = Database.GetDataReader("SELECT [id], count(*) FROM [wcontacts] GROUP BY [id] HAVING count(*) > 1", "wcontacts", "");
                            // When the reader is missing, no id duplicates are reported.
                            if (TableReader != null)
                            {
                                // Counter starts at zero so the first duplicate id is logged with
                                // the flag set.
                                int RecordCount = 0; // Need this to count how many records have been processed

                                // Loop through rows
                                while (TableReader.Read())
                                {
                                    // The finding is keyed by id here instead of wcn_ref, and one
                                    // error is logged per duplicated id value.
                                    HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Duplicate values '" + TableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RecordCount == 0);

                                    // Increment Record Count
                                    RecordCount++;
                                    // The flag becomes true again for the row after each
                                    // 100,000th.
                                    if (RecordCount == 100000)
                                    {
                                        // The counter restarts here without a progress message.
                                        RecordCount = 0;
                                    }
                                }

                                // Remember to close the data access objects
                                TableReader.Close();
                                // The local reference is cleared after Close.
                                TableReader = null;
                            }
                        }

                    // Mark end of Summary monitoring per table
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcontacts,Summary,Duplicates");
                }

                // Referential Integrity?
                if (DoCheckRule(HealthCheckerRuleTypes.CheckReferentialIntegrity))
                {
                    // Cancellation is checked once before the orphan query, not while its rows are
                    // read.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (Fields.Contains("wcn_ref"))
                        {
                            // This timing mark is opened only when wcn_ref exists, and is closed
                            // below even if wname lacks wn_ref.
                            HealthCheckerFeedback.LogStartTime("DHC.Table.wcontacts,wname,Orphans");

                            // Create Phase Message
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent table's columns are fetched to confirm wname has wn_ref
                            // before joining on it.
                            string[] ForeignFieldNames = Database.GetAllFieldNames("wname", "wcontacts");
                            // Without wn_ref in wname the join query is skipped and no orphans are
                            // reported.
                            if (ForeignFieldNames.Contains("wn_ref")) // Foreign key table (wname) found
                            {
                                // Get SQL Data Reader
                                SqlDataReader TableReader = Database.GetDataReader("SELECT child.* FROM [wcontacts] child LEFT OUTER JOIN [wname] parent on child.[wcn_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wcn_ref] <> '') ", "wcontacts", "");
                                // The left join keeps every contact, and the wn_ref IS NULL filter
                                // leaves only those with no matching wname row; the wcn_ref <> ''
                                // filter drops empty references, and a NULL wcn_ref also fails
                                // that comparison, so neither empty nor null references are
                                // reported as orphans.
                                if (TableReader != null)
                                {
                                    // Counts orphan rows so the first one, and each one after a
                                    // reset, is logged with the flag set.
                                    int RecordCount = 0; // Need this to count how many records have been processed

                                    // Loop through rows
                                    while (TableReader.Read())
                                    {
                                        // ToKeyDisplayText formats the unmatched reference for the
                                        // message; each orphaned contact row gives one error.
                                        HealthCheckerFeedback.LogTableError("wcontacts", TableReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + TableReader["wcn_ref"].ToKeyDisplayText() + "'", "wcn_ref", "Employee Reference", RecordCount == 0);

                                        // Increment Record Count
                                        RecordCount++;
                                        // The counter restarts at 100,000 so the flag is set again
                                        // on the next orphan.
                                        if (RecordCount == 100000)
                                        {
                                            // No progress message is logged at this reset.
                                            RecordCount = 0;
                                        }
                                    }

                                    // Remember to close the data access objects
                                    TableReader.Close();
                                    // The local reference is cleared after Close.
                                    TableReader = null;
                                }
                            }

                            // Closes the timing mark opened before the wname field lookup, whether
                            // or not the query ran.
                            HealthCheckerFeedback.LogEndTime("DHC.Table.wcontacts,wname,Orphans");
                        }

                    // Mark end of Summary monitoring per table
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wcontacts,Orphans");
                }
            }

            // Mark end of this section
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
