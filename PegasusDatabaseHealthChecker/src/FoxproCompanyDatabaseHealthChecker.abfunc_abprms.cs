#region Imports

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Template Methods

        /// <summary>
        /// Validates the abfunc table in two passes. The first pass reads every record for
        /// unreadable, very old or blank values. The second pass runs a grouped query for repeated
        /// Id values. LogPhaseStart and LogPhaseEnd are always paired, even when the table is
        /// absent, so the feedback shows an entry for this table either way.
        /// </summary>
        private void ValidateTable_abfunc()
        {
            // Begin the output.
            HealthCheckerFeedback.LogPhaseStart($"Table {Constants.HealthCheckerTableNames.abfuncFoxproTableName}", Constants.HealthCheckerTableNames.abfuncFoxproTableName, "ECB Functions");

            // Check that the table exists.
            if (Database.DoesTableExist(Constants.HealthCheckerTableNames.abfuncFoxproTableName) == true)
            {
                // Get the indexes of the fields to exclude from the read.
                string[] tableFields = Database.GetAllFieldNames(Constants.HealthCheckerTableNames.abfuncFoxproTableName);

                // Leading and Duplicate Spaces.
                List<string> whiteSpaceFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckLeadingTrailingDuplicateSpaces) == true)
                {
                    // Only fields that exist in the table are added, because reading a missing
                    // name from the reader would throw on every record.
                    if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField))
                        whiteSpaceFields.Add(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField);
                }  // if (DoCheckRule(HealthCheckerRuleTypes.CheckLeadingTrailingDuplicateSpaces) == true)

                // Create a dictionary for date fields initialised with a value to indicate their position in the read results
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // Check for blank date, note that we could compare against (DateTime)NavDateNull, but it may be better
                // to explicitly check for these dates to make references more direct and easier to understand
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) == true)
                {
                    // Add dates to be checked to the list
                    if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatecreatedField))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatecreatedField) + 1
                            , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatecreatedField));
                    if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatemodifiedField))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatemodifiedField) + 1
                            , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatemodifiedField));
                }  // if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) == true)

                // Empty Field Values
                List<KeyValuePair<int, string>> emptyFields = new List<KeyValuePair<int, string>>();

                // Blank-value entries are added whatever the rule settings, because NullOrEmpty is
                // tested per record inside the switch. Fields absent from the table are left out,
                // so every stored ordinal exists in the reader.
                if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField))
                    emptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField) + 1
                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField));
                if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatecreatedField))
                    emptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatecreatedField) + 1
                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatecreatedField));
                if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatemodifiedField))
                    emptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatemodifiedField) + 1
                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatemodifiedField));
                if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.StateField))
                    emptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.StateField) + 1
                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.StateField));

                // The record scan runs only when at least one list has a field. This avoids a full
                // table read that would check nothing.
                if (whiteSpaceFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Add Status line for start of Invalid checks
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.{Constants.HealthCheckerTableNames.abfuncFoxproTableName},Summary,Invalid values");

                    // The query puts RecNo() ahead of all table columns, so every column's reader
                    // ordinal is one higher than its index in tableFields. This is why each date
                    // and empty entry stores GetArrayIndex(...) + 1. If this leading column were
                    // removed, every stored ordinal would point at the next field along.
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM " + Constants.HealthCheckerTableNames.abfuncFoxproTableName
                        , Constants.HealthCheckerTableNames.abfuncFoxproTableName);
                    if (dataReader != null)
                    {
                        // Counter for feedback
                        long counter = 0;
                        // Determines whether the table is corrupt, i.e. whether any exceptions have been thrown reading records
                        bool isTableValid = true;

                        int fileIteration = 0;
                        string currentValue = string.Empty;
                        // Cancellation is checked before each Read. A cancelled run stops
                        // mid-table but still writes the matching LogEndTime below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())
                        {
                            // This list is rebuilt for every record. It holds fields whose value
                            // raised InvalidOperationException on this record, so the blank-value
                            // switch skips them instead of reading them a second time.
                            List<string> errorFields = new List<string>();
                            foreach (string fieldName in whiteSpaceFields)
                            {
                                // 'Check for data cannot be read from field'
                                try
                                {
                                    // Reading the value forces the provider to convert it, and
                                    // that conversion is what fails for values the field cannot
                                    // represent.
                                    currentValue = dataReader[fieldName].ToString();
                                }
                                // The 80-bit Extended (10-byte) Real floating-point format is an (unsigned) internal logical type mapped to the
                                // Decimal that does not support values outside the (-2^96+1; 2^96-1) range. For that reason, it cannot read values 
                                // in the (-1.490116E-88; -1E-128], [1E-128; 1.490116E-88), and (7.922816E+28; 1.7956548E+308) range.
                                catch (InvalidOperationException exception)
                                {
                                    // The provider message prefix picks out the Decimal overflow
                                    // case, which gets a clearer explanation. Any other
                                    // InvalidOperationException has its own message passed
                                    // through.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader
                                            , "Cannot read value from '" + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "." + fieldName + "'. The most likely reason for this is that the value "
                                                                         + "assigned to the field is too large for the field to hold."
                                            , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField
                                            , "Id"
                                            , isTableValid);
                                    else
                                        HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader
                                            , "Cannot read value from '" + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "." + fieldName + "'. Reason: " + exception.Message + "."
                                            , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField
                                            , "Id"
                                            , isTableValid);

                                    // Set the field to have an error state
                                    errorFields.Add(fieldName);
                                    // Update record isTableValid flag
                                    isTableValid = false;
                                }
                                catch (System.Exception exception)
                                {
                                    // The last argument is isTableValid. It is true only until the
                                    // first problem on this table is logged, so just the first
                                    // report in the pass carries true.
                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader
                                        , "Cannot read value from '" + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "." + fieldName + "'. Reason: " + exception.Message + "."
                                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField
                                        , "Id"
                                        , isTableValid);

                                    // Update record isTableValid flag
                                    isTableValid = false;
                                }

                                // The counter goes up once per field read, not once per record.
                                // With one field the batch message appears every 100000 records;
                                // with two fields it appears every 50000.
                                counter++;
                                if (counter == 100000)
                                {
                                    fileIteration++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {fileIteration}");
                                    counter = 0;   // reset counter
                                }
                            }  // foreach (string fieldName in whiteSpaceFields)

                            // Check date string representations
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // If the row contains a date then check against a specific date to determine if the default blank
                                // date is present. The code cannot check against NavDateNull or VariantBlankDate,
                                // hence check for year < 1899 to determine if the value is (essentially) blank.
                                if (dataReader.IsDBNull(dateField.Key) == false && dataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // Only dates before 1899 get this far. Years below 1753 are
                                    // logged as errors, and years from 1753 to 1898 as warnings.
                                    // For example, 1752 gives an error and 1800 gives a warning.
                                    DateTime readDateValue = dataReader.GetDateTime(dateField.Key);

                                    // NT-3688 / NT-3689 / NT-3694 - Specific checks to catch .NET invalid dates (less than 01/01/1753) and give feedback in the main grid
                                    if (readDateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader
                                            , "Invalid date '" + readDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753."
                                            , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader
                                            , "Suspect date '" + readDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered."
                                            , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Unique ID", true);
                                }  // if (dataReader.IsDBNull(dateField.Key) == false && dataReader.GetDateTime(dateField.Key).Year < 1899)
                            }  // foreach (KeyValuePair<int, string> dateField in dateFields)

                            // Determine if the record is deleted
                            bool recordDeleted = tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.StateField)
                                && dataReader[Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.StateField].ToString() == "2";

                            // Check for blank values
                            foreach (KeyValuePair<int, string> emptyField in emptyFields)
                            {
                                // This guard applies only to fields in both lists. Here that is
                                // Id, when the whitespace rule is enabled.
                                if (errorFields.Contains(emptyField.Value) == false)
                                {
                                    switch (emptyField.Value)
                                    {
                                        case Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField:
                                            // Because && binds tighter than ||, a null Id is
                                            // always reported. A zero Id is reported only outside
                                            // a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true
                                                && (dataReader.IsDBNull(emptyField.Key) == true || dataReader.GetDecimalSafe(emptyField.Key) == 0 && IsPreMigrationHealthCheck == false))
                                            {
                                                // Records whose state reads "2" are treated as
                                                // deleted. Their blank values are downgraded to
                                                // warnings, but they still clear isTableValid.
                                                if (recordDeleted == true)
                                                    HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                // Update record isTableValid flag
                                                isTableValid = false;
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true...
                                            break;
                                        case Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatecreatedField:
                                            // A date equal to VariantBlankDate counts as blank,
                                            // just like a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true && (dataReader.IsDBNull(emptyField.Key) == true
                                                || dataReader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {
                                                if (recordDeleted == true)
                                                    HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatecreatedField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatecreatedField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                // Update record isTableValid flag
                                                isTableValid = false;
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty)...
                                            break;
                                        case Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatemodifiedField:
                                            // A date equal to VariantBlankDate counts as blank,
                                            // just like a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true && (dataReader.IsDBNull(emptyField.Key) == true
                                                || dataReader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {
                                                if (recordDeleted == true)
                                                    HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatemodifiedField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.DatemodifiedField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                // Update record isTableValid flag
                                                isTableValid = false;
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty)...
                                            break;
                                        case Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.StateField:
                                            // A state of 0 counts as blank, just like a null. A
                                            // deleted record (state 2) never matches here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true
                                                && (dataReader.IsDBNull(emptyField.Key) == true || dataReader.GetInt16Safe(emptyField.Key) == 0))
                                            {
                                                if (recordDeleted == true)
                                                    HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.StateField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abfuncFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.StateField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                // Update record isTableValid flag
                                                isTableValid = false;
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty)...
                                            break;
                                    }  // switch (emptyField.Value)
                                }  // if (errorFields.Contains(emptyField.Value) == false)
                            }  // foreach (KeyValuePair<int, string> emptyField in emptyFields)
                        }  // while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())

                        // The reader is closed before the duplicate query opens its own reader on
                        // the same table.
                        dataReader.Close();
                        dataReader = null;
                    }  // if (dataReader != null)

                    // This key must match the LogStartTime key above so that the timing pair is
                    // closed.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.{Constants.HealthCheckerTableNames.abfuncFoxproTableName},Summary,Invalid values");
                }  // if (whiteSpaceFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)

                /*************************************************************************************************************************************
                * DUPLICATES 
                *************************************************************************************************************************************/
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates) == true)
                {
                    // start the duplicates test
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.{Constants.HealthCheckerTableNames.abfuncFoxproTableName},Summary,Duplicates");

                    // Determine if this creates too many entries in OLTable, as may slow postMigration.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false
                        && tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField) == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The grouped query returns one row per Id value that occurs more than
                        // once. A table with no repeats yields an empty reader and logs nothing.
                        var dataReader = Database.GetDataReader("SELECT id, count(*) FROM " + Constants.HealthCheckerTableNames.abfuncFoxproTableName
                            + " GROUP BY id HAVING count(*) > 1", Constants.HealthCheckerTableNames.abfuncFoxproTableName);
                        if (dataReader != null)
                        {
                            int counter = 0;

                            while (dataReader.Read() == true)
                            {
                                // The last argument is true for the first duplicate row, and again
                                // after each wrap of the counter. For example, it is true for rows
                                // 1 and 100001.
                                HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abfuncFoxproTableName, dataReader
                                    , "Duplicate values '" + dataReader.GetExpression(Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField)
                                                           + "' found in '" + Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField
                                                           + "'. This should be unique."
                                    , Constants.HealthCheckerTableFieldsDefinitions.abfuncFoxproTableFieldsDefinitions.IdField, "Id"
                                    , counter == 0);

                                counter++;
                                if (counter == 100000)
                                    counter = 0;
                            }  // while (dataReader.Read() == true)

                            dataReader.Close();
                            dataReader = null;
                        }  // if (dataReader != null)
                    }  // if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false...

                    // This end time is written even when the duplicate query was skipped for
                    // pre-migration or cancellation, so the start and end entries always pair.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.{Constants.HealthCheckerTableNames.abfuncFoxproTableName},Summary,Duplicates");
                }  // if (DoCheckRule(HealthCheckerRuleTypes.Duplicates) == true)
            }  // if (Database.DoesTableExist(Constants.HealthCheckerTableNames.abfuncFoxproTableName) == true)

            // End the output.
            HealthCheckerFeedback.LogPhaseEnd();
        }  // private void ValidateTable_abfunc()

        /// <summary>
        /// Validates the abprms table in the same two passes as abfunc. It adds AmParm to the
        /// unreadable-value checks, and adds a range check that treats values outside -99 to 999 as
        /// errors.
        /// </summary>
        private void ValidateTable_abprms()
        {
            // Begin the output.
            HealthCheckerFeedback.LogPhaseStart($"Table {Constants.HealthCheckerTableNames.abprmsFoxproTableName}", Constants.HealthCheckerTableNames.abprmsFoxproTableName, "ECB Function Params");

            // Check that the table exists.
            if (Database.DoesTableExist(Constants.HealthCheckerTableNames.abprmsFoxproTableName) == true)
            {
                // Get the indexes of the fields to exclude from the read.
                string[] tableFields = Database.GetAllFieldNames(Constants.HealthCheckerTableNames.abprmsFoxproTableName);

                //Leading and Duplicate Spaces 
                List<string> whiteSpaceFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckLeadingTrailingDuplicateSpaces) == true)
                {
                    // Only fields that exist in the table are added, because reading a missing
                    // name from the reader would throw on every record.
                    if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField))
                        whiteSpaceFields.Add(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField);
                    if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.AmParmField))
                        whiteSpaceFields.Add(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.AmParmField);
                }  // if (DoCheckRule(HealthCheckerRuleTypes.CheckLeadingTrailingDuplicateSpaces) == true)

                // Create a dictionary for date fields initialised with a value to indicate their position in the read results
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // Check for blank date, note that we could compare against (DateTime)NavDateNull, but it may be better
                // to explicitly check for these dates to make references more direct and easier to understand
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) == true)
                {
                    // Add dates to be checked to the list
                    if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatecreatedField))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatecreatedField) + 1
                            , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatecreatedField));
                    if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatemodifiedField))
                        dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatemodifiedField) + 1
                            , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatemodifiedField));
                }  // if (DoCheckRule(HealthCheckerRuleTypes.ValidDates) == true)

                // Empty Field Values
                List<KeyValuePair<int, string>> emptyFields = new List<KeyValuePair<int, string>>();

                // Blank-value entries are added whatever the rule settings. AmParm is included
                // here only so its range checks run in the same switch; it gets no null-or-empty
                // check of its own. Fields absent from the table are skipped.
                if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField))
                    emptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField) + 1
                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField));
                if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatecreatedField))
                    emptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatecreatedField) + 1
                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatecreatedField));
                if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatemodifiedField))
                    emptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatemodifiedField) + 1
                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatemodifiedField));
                if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.StateField))
                    emptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.StateField) + 1
                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.StateField));
                if (tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.AmParmField))
                    emptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.AmParmField) + 1
                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.AmParmField));

                // The record scan runs only when at least one list has a field. This avoids a full
                // table read that would check nothing.
                if (whiteSpaceFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Add Status line for start of Invalid checks
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.{Constants.HealthCheckerTableNames.abprmsFoxproTableName},Summary,Invalid values");

                    // The query puts RecNo() ahead of all table columns, so every column's reader
                    // ordinal is one higher than its index in tableFields. For example, a field at
                    // index 2 of tableFields is read at ordinal 3. Removing recno would shift
                    // every stored ordinal by one.
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM " + Constants.HealthCheckerTableNames.abprmsFoxproTableName
                        , Constants.HealthCheckerTableNames.abprmsFoxproTableName);
                    if (dataReader != null)
                    {
                        // Counter for feedback
                        long counter = 0;
                        // Determines whether the table is corrupt, i.e. whether any exceptions have been thrown reading records
                        bool isTableValid = true;

                        int fileIteration = 0;
                        string currentValue = string.Empty;
                        // Cancellation is checked before each Read. A cancelled run stops
                        // mid-table but still writes the matching LogEndTime below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())
                        {
                            // This list is rebuilt for every record. It holds fields whose value
                            // raised InvalidOperationException on this record, so the blank-value
                            // switch skips them instead of reading them a second time.
                            List<string> errorFields = new List<string>();
                            foreach (string fieldName in whiteSpaceFields)
                            {
                                // 'Check for data cannot be read from field'
                                try
                                {
                                    // Reading the value forces the provider to convert it, and
                                    // that conversion is what fails for values the field cannot
                                    // represent.
                                    currentValue = dataReader[fieldName].ToString();
                                }
                                // The 80-bit Extended (10-byte) Real floating-point format is an (unsigned) internal logical type mapped to the
                                // Decimal that does not support values outside the (-2^96+1; 2^96-1) range. For that reason, it cannot read values 
                                // in the (-1.490116E-88; -1E-128], [1E-128; 1.490116E-88), and (7.922816E+28; 1.7956548E+308) range.
                                catch (InvalidOperationException exception)
                                {
                                    // The provider message prefix picks out the Decimal overflow
                                    // case, which gets a clearer explanation. Any other
                                    // InvalidOperationException has its own message passed
                                    // through.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader
                                            , "Cannot read value from '" + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "." + fieldName + "'. The most likely reason for this is that the value "
                                                                         + "assigned to the field is too large for the field to hold."
                                            , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField
                                            , "Id"
                                            , isTableValid);
                                    else
                                        HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader
                                            , "Cannot read value from '" + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "." + fieldName + "'. Reason: " + exception.Message + "."
                                            , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField
                                            , "Id"
                                            , isTableValid);

                                    // Set the field to have an error state
                                    errorFields.Add(fieldName);
                                    // Update record isTableValid flag
                                    isTableValid = false;
                                }
                                catch (System.Exception exception)
                                {
                                    // The last argument is isTableValid. It is true only until the
                                    // first problem on this table is logged, so just the first
                                    // report in the pass carries true.
                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader
                                        , "Cannot read value from '" + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "." + fieldName + "'. Reason: " + exception.Message + "."
                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField
                                        , "Id"
                                        , isTableValid);

                                    // Update record isTableValid flag
                                    isTableValid = false;
                                }

                                // The counter goes up once per field read, not once per record.
                                // With two fields here, the batch message appears roughly every
                                // 50000 records.
                                counter++;
                                if (counter == 100000)
                                {
                                    fileIteration++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {fileIteration}");
                                    counter = 0;   // reset counter
                                }
                            }  // foreach (string fieldName in whiteSpaceFields)

                            // Check date string representations
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                // If the row contains a date then check against a specific date to determine if the default blank
                                // date is present. The code cannot check against NavDateNull or VariantBlankDate,
                                // hence check for year < 1899 to determine if the value is (essentially) blank.
                                if (dataReader.IsDBNull(dateField.Key) == false && dataReader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    // Only dates before 1899 get this far. Years below 1753 are
                                    // logged as errors, and years from 1753 to 1898 as warnings.
                                    // For example, 1752 gives an error and 1800 gives a warning.
                                    DateTime readDateValue = dataReader.GetDateTime(dateField.Key);

                                    // NT-3688 / NT-3689 / NT-3694 - Specific checks to catch .NET invalid dates (less than 01/01/1753) and give feedback in the main grid
                                    if (readDateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader
                                            , "Invalid date '" + readDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753."
                                            , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader
                                            , "Suspect date '" + readDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered."
                                            , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Unique ID", true);
                                }  // if (dataReader.IsDBNull(dateField.Key) == false && dataReader.GetDateTime(dateField.Key).Year < 1899)
                            }  // foreach (KeyValuePair<int, string> dateField in dateFields)

                            // Determine if the record is deleted
                            bool recordDeleted = tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.StateField)
                                && dataReader[Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.StateField].ToString() == "2";

                            // Check for blank values
                            foreach (KeyValuePair<int, string> emptyField in emptyFields)
                            {
                                // This guard applies only to fields in both lists. Here that is Id
                                // and AmParm, when the whitespace rule is enabled.
                                if (errorFields.Contains(emptyField.Value) == false)
                                {
                                    switch (emptyField.Value)
                                    {
                                        case Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField:
                                            // Because && binds tighter than ||, a null Id is
                                            // always reported. A zero Id is reported only outside
                                            // a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true
                                                && (dataReader.IsDBNull(emptyField.Key) == true || dataReader.GetDecimalSafe(emptyField.Key) == 0 && IsPreMigrationHealthCheck == false))
                                            {
                                                // Records whose state reads "2" are treated as
                                                // deleted. Their blank values are downgraded to
                                                // warnings, but they still clear isTableValid.
                                                if (recordDeleted == true)
                                                    HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                // Update record isTableValid flag
                                                isTableValid = false;
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true...
                                            break;
                                        case Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatecreatedField:
                                            // A date equal to VariantBlankDate counts as blank,
                                            // just like a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true && (dataReader.IsDBNull(emptyField.Key) == true
                                                || dataReader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {
                                                if (recordDeleted == true)
                                                    HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatecreatedField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatecreatedField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                // Update record isTableValid flag
                                                isTableValid = false;
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty)...
                                            break;
                                        case Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatemodifiedField:
                                            // A date equal to VariantBlankDate counts as blank,
                                            // just like a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true && (dataReader.IsDBNull(emptyField.Key) == true
                                                || dataReader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {
                                                if (recordDeleted == true)
                                                    HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatemodifiedField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.DatemodifiedField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                // Update record isTableValid flag
                                                isTableValid = false;
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty)...
                                            break;
                                        case Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.StateField:
                                            // A state of 0 counts as blank, just like a null. A
                                            // deleted record (state 2) never matches here.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty) == true
                                                && (dataReader.IsDBNull(emptyField.Key) == true || dataReader.GetInt16Safe(emptyField.Key) == 0))
                                            {
                                                if (recordDeleted == true)
                                                    HealthCheckerFeedback.LogTableWarning(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.StateField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, "Field '"
                                                        + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.StateField + "' value is empty but should have a value"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                // Update record isTableValid flag
                                                isTableValid = false;
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.NullOrEmpty)...
                                            break;
                                        case Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.AmParmField:
                                            // Null AmParm values are skipped, so neither range
                                            // rule reports them.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BelowZeroMinimum) == true && dataReader.IsDBNull(emptyField.Key) == false)
                                            {
                                                decimal value = dataReader.GetDecimalSafe(emptyField.Key);
                                                decimal minValue = -99;
                                                // Zero is always accepted. Any other value below -99
                                                // is an error. For example, -100 is reported, while
                                                // -99 and 0 are not.
                                                if (value != (decimal)0
                                                    && dataReader.FieldValueIsLess(emptyField.Key, minValue) == true)
                                                {
                                                    HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, $"Field '"
                                                        + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                        + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.AmParmField + $"' value '{value}' is less than the allowed minimum value '"
                                                        + "-99' that should be stored in the database field"
                                                        , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                    // Update record isTableValid flag
                                                    isTableValid = false;
                                                }  // if (value != (decimal)0 && dataReader.FieldValueIsLess(emptyField.Key, minValue) == true)
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.BelowZeroMinimum) == true && dataReader.IsDBNull(emptyField.Key) == false)
                                            if (DoCheckRule(HealthCheckerRuleTypes.AboveMaximum) == true)
                                            {
                                                if (dataReader.IsDBNull(emptyField.Key) == false)
                                                {
                                                    decimal value = dataReader.GetDecimalSafe(emptyField.Key);
                                                    decimal maxValue = 999;
                                                    // Zero is always accepted. Any other value above 999
                                                    // is an error. For example, 1000 is reported, while
                                                    // 999 is not.
                                                    if (value != (decimal)0
                                                        && dataReader.FieldValueIsGreater(emptyField.Key, maxValue) == true)
                                                    {
                                                        HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader, $"Field '"
                                                            + Constants.HealthCheckerTableNames.abprmsFoxproTableName + "."
                                                            + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.AmParmField + $"' value '{value}' is greater than the allowed maximum value '"
                                                            + "999' that should be stored in the database field"
                                                            , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id", isTableValid);

                                                        // Update record isTableValid flag
                                                        isTableValid = false;
                                                    }  // if (value != (decimal)0 && dataReader.FieldValueIsGreater(emptyField.Key, maxValue) == true)
                                                }  // if (dataReader.IsDBNull(emptyField.Key) == false)
                                            }  // if (DoCheckRule(HealthCheckerRuleTypes.AboveMaximum) == true)
                                            break;
                                    }  // switch (emptyField.Value)
                                }  // if (errorFields.Contains(emptyField.Value) == false)
                            }  // foreach (KeyValuePair<int, string> emptyField in emptyFields)
                        }  // while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())

                        // The reader is closed before the duplicate query opens its own reader on
                        // the same table.
                        dataReader.Close();
                        dataReader = null;
                    }  // if (dataReader != null)

                    // This key must match the LogStartTime key above so that the timing pair is
                    // closed.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.{Constants.HealthCheckerTableNames.abprmsFoxproTableName},Summary,Invalid values");
                }  // if (whiteSpaceFields.Count > 0 || dateFields.Count > 0 || emptyFields.Count > 0)

                /*************************************************************************************************************************************
                * DUPLICATES 
                *************************************************************************************************************************************/
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates) == true)
                {
                    // start the duplicates test
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.{Constants.HealthCheckerTableNames.abprmsFoxproTableName},Summary,Duplicates");

                    // Determine if this creates too many entries in OLTable, as may slow postMigration.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false
                        && tableFields.Contains(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField) == true)
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The grouped query returns one row per Id value that occurs more than
                        // once. A table with no repeats yields an empty reader and logs nothing.
                        var dataReader = Database.GetDataReader("SELECT id, count(*) FROM " + Constants.HealthCheckerTableNames.abprmsFoxproTableName
                            + " GROUP BY id HAVING count(*) > 1", Constants.HealthCheckerTableNames.abprmsFoxproTableName);
                        if (dataReader != null)
                        {
                            int counter = 0;

                            while (dataReader.Read() == true)
                            {
                                // The last argument is true for the first duplicate row, and again
                                // after each wrap of the counter. For example, it is true for rows
                                // 1 and 100001.
                                HealthCheckerFeedback.LogTableError(Constants.HealthCheckerTableNames.abprmsFoxproTableName, dataReader
                                    , "Duplicate values '" + dataReader.GetExpression(Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField)
                                                           + "' found in '" + Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField
                                                           + "'. This should be unique."
                                    , Constants.HealthCheckerTableFieldsDefinitions.abprmsFoxproTableFieldsDefinitions.IdField, "Id"
                                    , counter == 0);

                                counter++;
                                if (counter == 100000)
                                    counter = 0;
                            }  // while (dataReader.Read() == true)

                            dataReader.Close();
                            dataReader = null;
                        }  // if (dataReader != null)
                    }  // if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false...

                    // This end time is written even when the duplicate query was skipped for
                    // pre-migration or cancellation, so the start and end entries always pair.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.{Constants.HealthCheckerTableNames.abprmsFoxproTableName},Summary,Duplicates");
                }  // if (DoCheckRule(HealthCheckerRuleTypes.Duplicates) == true)
            }  // if (Database.DoesTableExist(Constants.HealthCheckerTableNames.abprmsFoxproTableName) == true)

            // End the output.
            HealthCheckerFeedback.LogPhaseEnd();
        }  // private void ValidateTable_abprms()
        #endregion
    }
}
