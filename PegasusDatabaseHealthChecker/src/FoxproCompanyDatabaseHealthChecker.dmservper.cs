/*
 * Checks the dmservper table of a FoxPro company database for bad data and reports each problem
 * through HealthCheckerFeedback. ValidateTable_dmservper first works out which columns get
 * numeric-read, date, empty and range checks, using the table's actual field names and the enabled
 * rule types. It then reads every record once and runs those checks on each record. After that it
 * runs a grouped query to find repeated id values. Phase start and end bracket the whole method
 * even when the table is missing, and each of the two scans logs its own start and end time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        #region Table Validation Methods

        /// <summary>
        /// Runs the whole validation for one table. It takes no input and returns nothing, so every
        /// result leaves through HealthCheckerFeedback. It relies on members of the partial class:
        /// Database for the queries, DoCheckRule for enabled rules, IsPreMigrationHealthCheck and
        /// VariantBlankDate.
        /// </summary>
        private void ValidateTable_dmservper()
        {
            // Start the process
            HealthCheckerFeedback.LogPhaseStart("Table dmservper", "dmservper", "Contract Periods");

            // When the table is absent, no check runs and no problem is logged; only the phase
            // start and end are written.
            if(Database.DoesTableExist("dmservper")) {
                // Every later check is driven by this list, so a listed column that this table
                // lacks is simply not checked rather than causing a read error.
                string[] allFields = Database.GetAllFieldNames("dmservper");
                List<string> numericFields = new List<string>();
                // Numeric fields are kept by name and read through the string indexer. The list
                // stays empty when the CheckNumerics rule is off. servperid and servid are only
                // read here, because they have no case in the mandatory switch below.
                if(DoCheckRule(HealthCheckerRuleTypes.CheckNumerics) && allFields.Contains("id")) numericFields.Add("id");
                if(DoCheckRule(HealthCheckerRuleTypes.CheckNumerics) && allFields.Contains("servperid")) numericFields.Add("servperid");
                if(DoCheckRule(HealthCheckerRuleTypes.CheckNumerics) && allFields.Contains("periodno")) numericFields.Add("periodno");
                if(DoCheckRule(HealthCheckerRuleTypes.CheckNumerics) && allFields.Contains("freehours")) numericFields.Add("freehours");
                if(DoCheckRule(HealthCheckerRuleTypes.CheckNumerics) && allFields.Contains("freecalls")) numericFields.Add("freecalls");
                if(DoCheckRule(HealthCheckerRuleTypes.CheckNumerics) && allFields.Contains("servid")) numericFields.Add("servid");
                if(DoCheckRule(HealthCheckerRuleTypes.CheckNumerics) && allFields.Contains("freehoursa")) numericFields.Add("freehoursa");
                if(DoCheckRule(HealthCheckerRuleTypes.CheckNumerics) && allFields.Contains("freecallsa")) numericFields.Add("freecallsa");

                // Date and mandatory fields are stored as (ordinal, name) pairs. The +1 is needed
                // because the record query puts recno first, so every table column sits one
                // ordinal later in the reader. For example, a field at index 3 of allFields is
                // read at ordinal 4; without the +1 the checks would read the neighbouring column.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if(DoCheckRule(HealthCheckerRuleTypes.CheckDates) && allFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if(DoCheckRule(HealthCheckerRuleTypes.CheckDates) && allFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if(DoCheckRule(HealthCheckerRuleTypes.CheckDates) && allFields.Contains("startdate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("startdate") + 1, "startdate"));
                if(DoCheckRule(HealthCheckerRuleTypes.CheckDates) && allFields.Contains("enddate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("enddate") + 1, "enddate"));

                // Mandatory fields are added whenever the column exists, whatever the rules. Each
                // case in the switch below tests its own rule type, so this list also carries the
                // range checks for the numeric columns.
                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
                // id, datecreated, datemodified and state get empty-value checks; periodno,
                // freehours, freecalls, freehoursa and freecallsa get range checks.
                if(allFields.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
                if(allFields.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if(allFields.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if(allFields.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
                if(allFields.Contains("periodno")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("periodno") + 1, "periodno"));
                if(allFields.Contains("freehours")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("freehours") + 1, "freehours"));
                if(allFields.Contains("freecalls")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("freecalls") + 1, "freecalls"));
                if(allFields.Contains("freehoursa")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("freehoursa") + 1, "freehoursa"));
                if(allFields.Contains("freecallsa")) mandatoryFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("freecallsa") + 1, "freecallsa"));

                // Start by checking all records for invalid values
                if((numericFields.Count > 0) || (dateFields.Count > 0) || (mandatoryFields.Count > 0)) {
                    // The record pass runs when at least one list is non-empty. Because
                    // mandatoryFields ignores the rules, the pass runs whenever any of its columns
                    // exists, even with every rule switched off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Log the start
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservper,Summary,Invalid values");
                    // Get the records
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmservper", "dmservper");
                    // Ensure it's ok to continue
                    if(dataReader != null) {
                        // Count the values read in the current batch
                        int valueCount = 0;
                        // Show extra helpful information with the first logged problem only
                        bool showExtraHelpfulInformation = true;

                        // Current batch number and the most recently read value
                        int batchNumber = 0;
                        // Holds the most recent value read as text. It is declared outside the
                        // loop and overwritten for every numeric field of every record.
                        string currentValue = string.Empty;

                        // Loop through all the records
                        while(!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read()) {
                            // Track any fields to skip value checks for
                            List<string> skipFields = new List<string>();

                            // Reading each numeric value first brings out values the OLE DB
                            // provider cannot convert, before the mandatory checks below try to
                            // use the same columns.
                            foreach(string numericField in numericFields) {
                                try {
                                    // Attempt to read the value
                                    currentValue = dataReader[numericField].ToString();
                                }
                                catch(InvalidOperationException ioex) {
                                    // A failure whose message starts with the provider's Decimal
                                    // text is explained as a value too large for its field; any
                                    // other InvalidOperationException is logged with the
                                    // provider's own message. Either way the field goes into
                                    // skipFields, so the mandatory switch does not read it again
                                    // for this record. The extra-help flag is then cleared, so
                                    // only the first problem of the scan carries it.
                                    if(ioex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Cannot read value from 'dmservper.{numericField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showExtraHelpfulInformation); else HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Cannot read value from 'dmservper.{numericField}'. Reason: {ioex.Message}.", "id", "Id", showExtraHelpfulInformation);
                                    // Prevent this column from checking for an empty value
                                    skipFields.Add(numericField);
                                    // Prevent the extra helpful information from showing once we don't need it anymore
                                    showExtraHelpfulInformation = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, but the
                                    // field is not added to skipFields, so the mandatory switch
                                    // still handles it for this record.
                                    HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Cannot read value from 'dmservper.{numericField}'. Reason: {ex.Message}.", "id", "Id", showExtraHelpfulInformation);
                                    // Prevent the extra helpful information from showing once we don't need it anymore
                                    showExtraHelpfulInformation = false;
                                }
                                // Report progress every now and then
                                valueCount++;
                                // valueCount counts numeric values read across the whole scan, not
                                // records. With all eight numeric fields present, batch 1 is
                                // reported after 12,500 records and batch 2 after 25,000.
                                if(valueCount == 100000) {
                                    // Update the processing batch
                                    batchNumber++;
                                    // The batch number is never reset, so the messages count
                                    // upward through the run. A table with fewer than 100,000
                                    // numeric values produces no batch message at all.
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
                                    // Restart the batch
                                    valueCount = 0;
                                }
                            }
                            // Only non-null dates with a year before 1899 are examined. A year
                            // below 1753 is logged as an error and a year from 1753 to 1898 as a
                            // warning: 01/01/1752 is an error and 01/01/1850 a suspect date. These
                            // calls always pass true for extra information and leave
                            // showExtraHelpfulInformation unchanged.
                            foreach(KeyValuePair<int, string> dateField in dateFields) {
                                // Check the year value for 0 month/days values
                                if(!dataReader.IsDBNull(dateField.Key) && dataReader.GetDateTime(dateField.Key).Year < 1899) {
                                    DateTime currentDate = dataReader.GetDateTime(dateField.Key);
                                    if(currentDate.Year < 1753) HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Invalid date '{currentDate.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true); else HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, $"Suspect date '{currentDate.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A record whose state reads as the text 2 has its empty-field
                            // problems logged as warnings instead of errors; range problems stay
                            // errors. When the table has no state column, the lookup is skipped
                            // and the flag stays false.
                            bool recordHasStateTwo = allFields.Contains("state") && dataReader["state"].ToString() == "2";

                            // Each mandatory field is handled by its own switch case, which picks
                            // the rule type and the limits. A name added to mandatoryFields
                            // without a matching case has no effect.
                            foreach (KeyValuePair<int, string> mandatoryField in mandatoryFields)
                            {
                                // Ignore fields already logged and prevent fields from being logged twice for a record
                                if (!skipFields.Contains(mandatoryField.Value))
                                {
                                    switch (mandatoryField.Value)
                                    {
                                        case "id":
                                            // Each empty check tests CheckEmpty here, at the point
                                            // of use, rather than when the list is built.
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckEmpty)) {
                                                // Because && binds tighter than ||, a null id is
                                                // always flagged, while an id of 0 is flagged only
                                                // outside a pre-migration check. For example, id 0
                                                // passes in a pre-migration run, but a null id is
                                                // still reported.
                                                if (dataReader.IsDBNull(mandatoryField.Key) || dataReader.GetDecimalSafe(mandatoryField.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // Both severities use the same message text; only
                                                    // recordHasStateTwo chooses between warning and
                                                    // error.
                                                    if (recordHasStateTwo) HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, $"Field 'dmservper.id' value is empty but should have a value", "id", "Id", showExtraHelpfulInformation); else HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.id' value is empty but should have a value", "id", "Id", showExtraHelpfulInformation);
                                                    showExtraHelpfulInformation = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckEmpty)) {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate, so a stored blank date is
                                                // reported the same way as a missing one.
                                                if (dataReader.IsDBNull(mandatoryField.Key) || dataReader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                {
                                                    if (recordHasStateTwo) HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, $"Field 'dmservper.datecreated' value is empty but should have a value", "id", "Id", showExtraHelpfulInformation); else HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.datecreated' value is empty but should have a value", "id", "Id", showExtraHelpfulInformation);
                                                    showExtraHelpfulInformation = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckEmpty)) {
                                                // Uses the same empty rule as datecreated, applied
                                                // to the modified date.
                                                if (dataReader.IsDBNull(mandatoryField.Key) || dataReader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
                                                {
                                                    if (recordHasStateTwo) HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, $"Field 'dmservper.datemodified' value is empty but should have a value", "id", "Id", showExtraHelpfulInformation); else HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.datemodified' value is empty but should have a value", "id", "Id", showExtraHelpfulInformation);
                                                    showExtraHelpfulInformation = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckEmpty)) {
                                                // The state is read as a 16-bit value, and both null
                                                // and 0 are treated as empty.
                                                if (dataReader.IsDBNull(mandatoryField.Key) || dataReader.GetInt16Safe(mandatoryField.Key) == 0)
                                                {
                                                    if (recordHasStateTwo) HealthCheckerFeedback.LogTableWarning("dmservper", dataReader, $"Field 'dmservper.state' value is empty but should have a value", "id", "Id", showExtraHelpfulInformation); else HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.state' value is empty but should have a value", "id", "Id", showExtraHelpfulInformation);
                                                    showExtraHelpfulInformation = false;
                                                }
                                            }
                                            break;
                                        case "periodno":
                                            // Range checks run whatever the CheckEmpty setting and
                                            // only for non-null values. A value of exactly 0 is
                                            // never compared, so zero always passes both bounds.
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckNegativeRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxNegValue = -99;
                                                    // periodno is allowed from -99 to 999. A non-zero
                                                    // value that FieldValueIsLess reports below -99,
                                                    // such as -100, is logged as an error; the message
                                                    // quotes the value read by GetDecimalSafe.
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsLess(mandatoryField.Key, maxNegValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.periodno' value '{currentValue2}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            // The upper bound is checked separately and reads the
                                            // value again, so each bound can be switched on or off
                                            // by its own rule. For periodno, 1000 would be
                                            // reported as above 999.
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckPositiveRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxPosValue = 999;
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsGreater(mandatoryField.Key, maxPosValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.periodno' value '{currentValue2}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "freehours":
                                            // freehours uses wider limits than periodno: -999 to
                                            // 9999. For example, -500 passes and -1000 is
                                            // reported.
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckNegativeRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxNegValue = -999;
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsLess(mandatoryField.Key, maxNegValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.freehours' value '{currentValue2}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckPositiveRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    // With the upper limit at 9999, a freehours value of
                                                    // 10000 is logged as an error and 9999 passes.
                                                    decimal maxPosValue = 9999;
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsGreater(mandatoryField.Key, maxPosValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.freehours' value '{currentValue2}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "freecalls":
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckNegativeRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    // freecalls shares periodno's limits of -99 to 999,
                                                    // so -100 or 1000 free calls are reported.
                                                    decimal maxNegValue = -99;
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsLess(mandatoryField.Key, maxNegValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.freecalls' value '{currentValue2}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckPositiveRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxPosValue = 999;
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsGreater(mandatoryField.Key, maxPosValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.freecalls' value '{currentValue2}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "freehoursa":
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckNegativeRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    // freehoursa uses the same -999 to 9999 limits as
                                                    // freehours.
                                                    decimal maxNegValue = -999;
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsLess(mandatoryField.Key, maxNegValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.freehoursa' value '{currentValue2}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckPositiveRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxPosValue = 9999;
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsGreater(mandatoryField.Key, maxPosValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.freehoursa' value '{currentValue2}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "freecallsa":
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckNegativeRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    // freecallsa uses -999 to 9999, the limits of
                                                    // freehours rather than those of freecalls. For
                                                    // example, 5000 passes here but would be reported
                                                    // for freecalls.
                                                    decimal maxNegValue = -999;
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsLess(mandatoryField.Key, maxNegValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.freecallsa' value '{currentValue2}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            if(DoCheckRule(HealthCheckerRuleTypes.CheckPositiveRange)) {
                                                if (!dataReader.IsDBNull(mandatoryField.Key))
                                                {
                                                    decimal currentValue2 = dataReader.GetDecimalSafe(mandatoryField.Key);
                                                    decimal maxPosValue = 9999;
                                                    if (currentValue2 != 0 && dataReader.FieldValueIsGreater(mandatoryField.Key, maxPosValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmservper", dataReader, $"Field 'dmservper.freecallsa' value '{currentValue2}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Id", showExtraHelpfulInformation);
                                                        showExtraHelpfulInformation = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Close the reader
                        dataReader.Close();
                        // The reader is closed here whether the loop ran to the end or stopped on
                        // cancellation, because cancellation only ends the while loop.
                        dataReader = null;
                    }
                    // Log the end
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservper,Summary,Invalid values");
                }
                // Check for duplicate key field values
                if(DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates)) {
                    // Start the duplicate value check
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmservper,Summary,Duplicates");

                    // Duplicate scanning is skipped for a pre-migration check or after
                    // cancellation, but the start and end times are still logged as a pair.
                    if(!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck) {

                        // Scan for any duplicate key values
                        if(allFields.Contains("id")) {
                            // Start with the first field
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The grouped query returns one row for each id value that occurs more
                            // than once. For example, three records sharing id 5 produce a single
                            // row, not three.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM dmservper GROUP BY id HAVING count(*) > 1", "dmservper");
                            // Ensure it's ok to continue
                            if(dataReader != null) {
                                // Track the error count to prevent too many errors and to display some helpful extra information
                                int tableErrorCount = 0;
                                while(dataReader.Read()) {
                                    // The first duplicate row carries extra helpful information,
                                    // and so does every 100,000th row after it, because
                                    // tableErrorCount is reset to 0 on reaching 100,000. For
                                    // example, rows 1 and 100,001 carry it.
                                    HealthCheckerFeedback.LogTableError("dmservper", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", tableErrorCount == 0);
                                    tableErrorCount++;
                                    if(tableErrorCount == 100000) tableErrorCount = 0;
                                }
                                // Close the reader
                                dataReader.Close();
                                // The reader is closed before the end time is logged, so the
                                // duplicate query does not stay open past its own timing block.
                                dataReader = null;
                            }
                        }
                    }
                    // Log the end
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmservper,Summary,Duplicates");
                }
            }

            // Complete the process
            HealthCheckerFeedback.LogPhaseEnd();

        }
        #endregion

    }
}
