/*
 * Checks the Equipment Register table dmereg for bad data and reports each finding through
 * HealthCheckerFeedback, all between one phase start and one phase end. If the table exists, its
 * column names are read once and used to build three lists: fields to test by reading them, date
 * fields to test for very old dates, and fields to run through per-field rules. A single SELECT *
 * pass then walks every row until the end or until the run is cancelled, testing each list in
 * turn. A separate GROUP BY query then reports id values that occur more than once. Whether each
 * check runs depends on DoCheckRule, and some checks also depend on IsPreMigrationHealthCheck.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Validate the 'dmereg' table
        /// </summary>
        private void ValidateTable_dmereg()
        {
            // Log the start of this phase
            HealthCheckerFeedback.LogPhaseStart("Table dmereg", "dmereg", "Equipment Register");

            // Does the table exist ?
            if (Database.DoesTableExist("dmereg"))
            {
                // Get the list of fields
                string[] asFieldNames = Database.GetAllFieldNames("dmereg", "");

                // General blank checks
                List<string> asCharacterFieldsToCheckForBlank = new List<string>();
                // A field joins this list only when the CheckBlankValue rule is on and the column
                // exists. A missing column is skipped without any message. The list holds names,
                // not ordinals, because the row loop reads these values through the reader's name
                // indexer.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("id")) asCharacterFieldsToCheckForBlank.Add("id");
                // Numeric fields such as lvalue are listed here as well as in the per-field rules
                // list. A read failure caught in the row loop can then put the field on that row's
                // ignore list before its range rules run.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("lvalue")) asCharacterFieldsToCheckForBlank.Add("lvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("lcost")) asCharacterFieldsToCheckForBlank.Add("lcost");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("lpriceid")) asCharacterFieldsToCheckForBlank.Add("lpriceid");
                // Only the field name is stored. If a column is absent it drops out here, and the
                // row loop never refers to it.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("eregid")) asCharacterFieldsToCheckForBlank.Add("eregid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("contid")) asCharacterFieldsToCheckForBlank.Add("contid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("ownerid")) asCharacterFieldsToCheckForBlank.Add("ownerid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("createdid")) asCharacterFieldsToCheckForBlank.Add("createdid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("servid")) asCharacterFieldsToCheckForBlank.Add("servid");
                // The column called "value" is read by name like the rest, so its name needs no
                // special handling here.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("value")) asCharacterFieldsToCheckForBlank.Add("value");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("cost")) asCharacterFieldsToCheckForBlank.Add("cost");
                // manhours and manreq appear here and later get range rules. Only a read failure
                // caught as InvalidOperationException stops those rules from running for the row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("manhours")) asCharacterFieldsToCheckForBlank.Add("manhours");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("manreq")) asCharacterFieldsToCheckForBlank.Add("manreq");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("tpmsid")) asCharacterFieldsToCheckForBlank.Add("tpmsid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("tpmval")) asCharacterFieldsToCheckForBlank.Add("tpmval");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("modelid")) asCharacterFieldsToCheckForBlank.Add("modelid");
                // servint has the narrowest range of all these fields, -9 to 99. A read failure
                // here on one row skips that range test for the same row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("servint")) asCharacterFieldsToCheckForBlank.Add("servint");
                // quantity is range-checked later against -99 to 999. Listing it here means an
                // out-of-range decimal that cannot be read is reported as a read error, not
                // compared.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("quantity")) asCharacterFieldsToCheckForBlank.Add("quantity");
                // lastpmid is read only in this loop. It has no entry in the per-field rules list,
                // so a failed read is logged and nothing more is done with it.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValue) && asFieldNames.Contains("lastpmid")) asCharacterFieldsToCheckForBlank.Add("lastpmid");

                // Get a list of date fields that we are going to check for blank
                List<KeyValuePair<int, string>> akvpDateFieldsToCheckForBlank = new List<KeyValuePair<int, string>>();
                // Date entries store the column ordinal (from GetArrayIndex) with the name,
                // because the date loop calls IsDBNull and GetDateTime by ordinal. This relies on
                // GetAllFieldNames returning columns in the same order as SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("datecreated")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("datemodified")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("ldate")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("ldate"), "ldate"));
                // The ordinal is worked out once, here, not once per row. Every row of the reader
                // uses the same ordinal.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("created")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("created"), "created"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("warrdate")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("warrdate"), "warrdate"));
                // Each date field added needs both the CheckBlankDate rule and the column to
                // exist. Without either, no date test runs on that field for any row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("builton")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("builton"), "builton"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("tpmsdate")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("tpmsdate"), "tpmsdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("tpmedate")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("tpmedate"), "tpmedate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("lastserv")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("lastserv"), "lastserv"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("nextserv")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("nextserv"), "nextserv"));
                // If CheckBlankDate is off, this list stays empty and the date loop does nothing
                // on every row.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDate) && asFieldNames.Contains("lastdue")) akvpDateFieldsToCheckForBlank.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("lastdue"), "lastdue"));

                // Get a list of fields that we are going to check for invalid values (max and minimum values, invalid dates)
                List<KeyValuePair<int, string>> akvpFieldsToCheckForInvalidValues = new List<KeyValuePair<int, string>>();
                // This list is built only from which columns exist. Rule switches are tested
                // later, inside each switch case, so an entry can be present while its rules are
                // all off.
                if (asFieldNames.Contains("id")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("id"), "id"));
                // datecreated appears in both date lists. Here it is tested against
                // VariantBlankDate and DBNull; in the date loop it is tested for very old years.
                if (asFieldNames.Contains("datecreated")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (asFieldNames.Contains("datemodified")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is on this list for its own empty check. The historic flag reads state
                // separately by name on every row.
                if (asFieldNames.Contains("state")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("state"), "state"));
                // Money-like fields from here through tpmval share the range -99,999,999,999 to
                // 999,999,999,999. Breaking that range produces warnings, not errors.
                if (asFieldNames.Contains("lvalue")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("lvalue"), "lvalue"));
                if (asFieldNames.Contains("lcost")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("lcost"), "lcost"));
                if (asFieldNames.Contains("value")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("value"), "value"));
                if (asFieldNames.Contains("cost")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("cost"), "cost"));
                if (asFieldNames.Contains("manhours")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("manhours"), "manhours"));
                if (asFieldNames.Contains("manreq")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("manreq"), "manreq"));
                if (asFieldNames.Contains("tpmval")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("tpmval"), "tpmval"));
                // servint and quantity have tighter ranges than the other numeric fields. Breaking
                // them produces errors, not warnings.
                if (asFieldNames.Contains("servint")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("servint"), "servint"));
                // Every name added to this list has a matching case in the switch below, so no
                // entry is skipped silently by the switch.
                if (asFieldNames.Contains("quantity")) akvpFieldsToCheckForInvalidValues.Add(new KeyValuePair<int, string>(asFieldNames.GetArrayIndex("quantity"), "quantity"));

                // Are we actually checking for any fields ?
                if (asCharacterFieldsToCheckForBlank.Count > 0 || akvpDateFieldsToCheckForBlank.Count > 0 || akvpFieldsToCheckForInvalidValues.Count > 0)
                {
                    // Log the phase
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Log the start time
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmereg,Summary,Invalid values");

                    // Do the read
                    SqlDataReader oDataReader = Database.GetDataReader("SELECT * FROM [dmereg]", "dmereg", "");
                    // If no reader comes back, the row pass is skipped. The start and end times
                    // for this summary are still both logged.
                    if (oDataReader != null)
                    {
                        // Declare variables
                        int iFieldCount = 0;
                        // Declared outside the row loop, so it is true only until the first
                        // finding in the whole table. After that every call in the row, rule and
                        // duplicate paths of this pass receives false. The date checks pass a
                        // literal true and never clear it.
                        bool bIsFirstError = true;
                        // Counts completed blocks of 100,000 field reads. It only increases, so
                        // progress messages are numbered 1, 2, 3 and so on.
                        int iBatchCount = 0;
                        // One variable shared by every read. Each successful read in the character
                        // loop overwrites it.
                        string sActualValue = string.Empty;

                        // Read all records from the dmereg table
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && oDataReader.Read())
                        {
                            // Create a list of fields that we are going to ignore
                            List<string> asFieldsToIgnore = new List<string>();

                            // Check the character fields for blanks
                            foreach (string sFieldName in asCharacterFieldsToCheckForBlank)
                            {
                                // Get the value as a string
                                try
                                {
                                    // The indexer is called by name and ToString is called on the
                                    // result. A failure here goes to one of the two catch blocks,
                                    // and the loop then moves on to the next field in the list.
                                    sActualValue = oDataReader[sFieldName].ToString();
                                }
                                catch (System.InvalidOperationException oInvalidOperationException)
                                {
                                    // Show the error
                                    if (oInvalidOperationException.Message.StartsWith("The provider could not determine the Decimal value") == true)
                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, "Cannot read value from 'dmereg." + sFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bIsFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, "Cannot read value from 'dmereg." + sFieldName + "'. Reason: " + oInvalidOperationException.Message + ".", "id", "Id", bIsFirstError);

                                    // Remember the fild name
                                    asFieldsToIgnore.Add(sFieldName);

                                    // Error count
                                    bIsFirstError = false;
                                }
                                catch (System.Exception oException)
                                {
                                    // Show the error
                                    HealthCheckerFeedback.LogTableError("dmereg", oDataReader, "Cannot read value from 'dmereg." + sFieldName + "'. Reason: " + oException.Message + ".", "id", "Id", bIsFirstError);

                                    // Error count
                                    bIsFirstError = false;
                                }

                                // Counters to update the front end after every so many transactions
                                iFieldCount++;
                                // The counter counts field reads, not rows. With all 19 fields
                                // listed, it reaches 100,000 part way through row 5,264 (5,263 ×
                                // 19 = 99,997, plus 3 more). If the character list is empty, no
                                // progress messages appear.
                                if (iFieldCount == 100000)
                                {
                                    // The batch number goes up before it is formatted, so the
                                    // first message says batch 1.
                                    iBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchCount));
                                    // The reset restarts the count for the next block of 100,000
                                    // reads, while iBatchCount keeps the running total.
                                    iFieldCount = 0;
                                }
                            }

                            // Now check the date fields for invalid values
                            foreach (KeyValuePair<int, string> kvpField in akvpDateFieldsToCheckForBlank)
                            {
                                // Check the value for a date that is very close to the minimum value. This could indicate a decoding error.
                                if (!oDataReader.IsDBNull(kvpField.Key) && oDataReader.GetDateTime(kvpField.Key).Year < 1899)
                                {
                                    // The date is fetched again after the test. Traced: 1750 is
                                    // below 1753, so an error is logged; 1850 is at least 1753 but
                                    // below 1899, so a warning is logged; 1899 or later is not
                                    // reported.
                                    DateTime dActualDate = oDataReader.GetDateTime(kvpField.Key);

                                    // Log the error
                                    if (dActualDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, "Invalid date '" + dActualDate.ToString("dd/MM/yyyy") + "' in field '" + kvpField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, "Suspect date '" + dActualDate.ToString("dd/MM/yyyy") + "' in field '" + kvpField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Now check the fields
                            bool bIsHistoric = (asFieldNames.Contains("state") && oDataReader["state"].ToString() == "2");
                            // Runs once per row over the per-field list. It only skips fields that
                            // failed to read on this row as InvalidOperationException. A field
                            // that failed with another exception type still goes through its
                            // rules.
                            foreach (KeyValuePair<int, string> kvpField in akvpFieldsToCheckForInvalidValues)
                            {
                                // Fields that have errors in their types don't make sence to compare
                                if (!asFieldsToIgnore.Contains(kvpField.Value))
                                {
                                    // Each case tests its own rule switch, so turning one rule
                                    // type off stops that kind of check for every field that uses
                                    // it.
                                    switch (kvpField.Value)
                                    {
                                        // Blank-source checks log a warning when the row is
                                        // historic and an error otherwise. Range checks ignore the
                                        // historic flag.
                                        case "id":
                                            // The id test reads as IsDBNull OR (zero AND not
                                            // pre-migration), because && binds tighter than ||. A
                                            // NULL id is always flagged; an id of 0 is flagged
                                            // only outside a pre-migration check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankSource))
                                            {
                                                // Check 'id'
                                                if (oDataReader.IsDBNull(kvpField.Key) || oDataReader.GetInt32Safe(kvpField.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    // Log the table error
                                                    if (bIsHistoric == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, "Field 'dmereg.id' value is empty but should have a value", "id", "Id", bIsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, "Field 'dmereg.id' value is empty but should have a value", "id", "Id", bIsFirstError);

                                                    // Error count
                                                    bIsFirstError = false;
                                                }
                                            }
                                            // Each case ends in break, because C# does not allow
                                            // one case to fall through into the next.
                                            break;
                                        // Empty means DBNull or equal to this.VariantBlankDate. A
                                        // date that matches neither passes this test whatever its
                                        // year.
                                        case "datecreated":
                                            // The reader is a SqlDataReader, so GetDateTime on a
                                            // column that is not a date throws. That exception is
                                            // not caught in this loop.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankSource))
                                            {
                                                // Check 'datecreated'
                                                if (oDataReader.IsDBNull(kvpField.Key) || oDataReader.GetDateTime(kvpField.Key) == this.VariantBlankDate)
                                                {
                                                    // Log the table error
                                                    if (bIsHistoric == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, "Field 'dmereg.datecreated' value is empty but should have a value", "id", "Id", bIsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, "Field 'dmereg.datecreated' value is empty but should have a value", "id", "Id", bIsFirstError);

                                                    // Error count
                                                    bIsFirstError = false;
                                                }
                                            }
                                            break;
                                        // Same rule as datecreated, with the modified date checked
                                        // by ordinal.
                                        case "datemodified":
                                            // The historic flag comes from the current row's
                                            // state, so the same missing date can be a warning on
                                            // one row and an error on another.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankSource))
                                            {
                                                // Check 'datemodified'
                                                if (oDataReader.IsDBNull(kvpField.Key) || oDataReader.GetDateTime(kvpField.Key) == this.VariantBlankDate)
                                                {
                                                    // Log the table error
                                                    if (bIsHistoric == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, "Field 'dmereg.datemodified' value is empty but should have a value", "id", "Id", bIsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, "Field 'dmereg.datemodified' value is empty but should have a value", "id", "Id", bIsFirstError);

                                                    // Error count
                                                    bIsFirstError = false;
                                                }
                                            }
                                            break;
                                        // Empty means DBNull or 0 from GetInt16Safe. Every other
                                        // number passes, including the value 2 that marks the row
                                        // as historic.
                                        case "state":
                                            // On a row where state is NULL or 0, bIsHistoric is
                                            // false, so a finding from this case is always logged
                                            // as an error, never a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankSource))
                                            {
                                                // Check 'state'
                                                if (oDataReader.IsDBNull(kvpField.Key) || oDataReader.GetInt16Safe(kvpField.Key) == 0)
                                                {
                                                    // Log the table error
                                                    if (bIsHistoric == true)
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, "Field 'dmereg.state' value is empty but should have a value", "id", "Id", bIsFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, "Field 'dmereg.state' value is empty but should have a value", "id", "Id", bIsFirstError);

                                                    // Error count
                                                    bIsFirstError = false;
                                                }
                                            }
                                            break;
                                        // Each numeric case runs a minimum test and a maximum
                                        // test, each behind its own rule. Both skip NULL and zero
                                        // values.
                                        case "lvalue":
                                            // Turning off only CheckDecimalMinimumValue still
                                            // leaves the maximum test below active for this field.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMinimumValue))
                                            {
                                                // Check 'lvalue' for a value that is less than the minimum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // The minimum has eleven nines and the maximum below
                                                    // has twelve. Traced: -100,000,000,000 is less than
                                                    // -99,999,999,999, so a warning is logged;
                                                    // -99,999,999,999 itself passes.
                                                    decimal dExpectedValue = -99999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.lvalue' value '{0}' is less than the expected minimum value '-99999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            // The value is fetched again here instead of reusing
                                            // the one from the minimum test, so each test stands
                                            // on its own read.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMaximumValue))
                                            {
                                                // Check 'lvalue' for a value that is more than the maximum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // Traced: 1,000,000,000,000 is greater than
                                                    // 999,999,999,999, so a warning is logged;
                                                    // 999,999,999,999 passes. The limit in the message
                                                    // text is typed separately and must be kept in step
                                                    // with this value.
                                                    decimal dExpectedValue = 999999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.lvalue' value '{0}' is greater than the expected maximum value '999999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            // Leaves the switch after both lvalue tests have run.
                                            break;
                                        // lcost uses the same limits and severity as lvalue.
                                        case "lcost":
                                            // The dActualValue != 0 guard means a zero value never
                                            // reaches FieldValueIsLess.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMinimumValue))
                                            {
                                                // Check 'lcost' for a value that is less than the minimum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // This -99,999,999,999 limit is also written into
                                                    // the message text below. A change here needs the
                                                    // same change there.
                                                    decimal dExpectedValue = -99999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.lcost' value '{0}' is less than the expected minimum value '-99999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            // Independent of the minimum test, so one row can
                                            // produce both messages only if both tests are true,
                                            // which these limits never allow for one value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMaximumValue))
                                            {
                                                // Check 'lcost' for a value that is more than the maximum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // Traced: 1,234,567,890,123 is over 999,999,999,999
                                                    // and is reported with that value in the message.
                                                    decimal dExpectedValue = 999999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.lcost' value '{0}' is greater than the expected maximum value '999999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // The case label is the literal column name "value", which
                                        // is also the string the list entry holds.
                                        case "value":
                                            // Fires only for a non-NULL, non-zero value below the
                                            // limit.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMinimumValue))
                                            {
                                                // Check 'value' for a value that is less than the minimum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // The same eleven-nine minimum as the other
                                                    // money-like fields.
                                                    decimal dExpectedValue = -99999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.value' value '{0}' is less than the expected minimum value '-99999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            // Warnings here, like the other fields with
                                            // twelve-digit limits, so these findings are logged as
                                            // warnings, not errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMaximumValue))
                                            {
                                                // Check 'value' for a value that is more than the maximum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // A value of exactly 999,999,999,999 is allowed,
                                                    // because the test is strictly greater.
                                                    decimal dExpectedValue = 999999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.value' value '{0}' is greater than the expected maximum value '999999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // cost repeats the lvalue pattern on its own column
                                        // ordinal.
                                        case "cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMinimumValue))
                                            {
                                                // Check 'cost' for a value that is less than the minimum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // Traced: -99,999,999,999.5 is below the limit and
                                                    // is logged; -1 is not.
                                                    decimal dExpectedValue = -99999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.cost' value '{0}' is less than the expected minimum value '-99999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMaximumValue))
                                            {
                                                // Check 'cost' for a value that is more than the maximum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // The message shows dActualValue through
                                                    // string.Format, so the logged number is the decimal
                                                    // as read, with default formatting.
                                                    decimal dExpectedValue = 999999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.cost' value '{0}' is greater than the expected maximum value '999999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // manhours shares the twelve-digit ranges even though it
                                        // is counted in hours, not money.
                                        case "manhours":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMinimumValue))
                                            {
                                                // Check 'manhours' for a value that is less than the minimum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // A zero is skipped before the comparison, so a row
                                                    // with no hours recorded gives no message.
                                                    decimal dExpectedValue = -99999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.manhours' value '{0}' is less than the expected minimum value '-99999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMaximumValue))
                                            {
                                                // Check 'manhours' for a value that is more than the maximum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // The upper limit is the same 999,999,999,999 used
                                                    // for money fields.
                                                    decimal dExpectedValue = 999999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.manhours' value '{0}' is greater than the expected maximum value '999999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // manreq follows the same pattern with its own ordinal.
                                        case "manreq":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMinimumValue))
                                            {
                                                // Check 'manreq' for a value that is less than the minimum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // Same asymmetric pair as the fields above: eleven
                                                    // nines below zero, twelve above.
                                                    decimal dExpectedValue = -99999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.manreq' value '{0}' is less than the expected minimum value '-99999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMaximumValue))
                                            {
                                                // Check 'manreq' for a value that is more than the maximum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // Strictly greater, so the limit itself is accepted.
                                                    decimal dExpectedValue = 999999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.manreq' value '{0}' is greater than the expected maximum value '999999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // tpmval is the last field to use the twelve-digit ranges
                                        // and warning severity.
                                        case "tpmval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMinimumValue))
                                            {
                                                // Check 'tpmval' for a value that is less than the minimum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // tpmval is also in the character list, so a failed
                                                    // read caught as InvalidOperationException skips
                                                    // this test on that row.
                                                    decimal dExpectedValue = -99999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.tpmval' value '{0}' is less than the expected minimum value '-99999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMaximumValue))
                                            {
                                                // Check 'tpmval' for a value that is more than the maximum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // The message text repeats this limit as a literal
                                                    // string.
                                                    decimal dExpectedValue = 999999999999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableWarning("dmereg", oDataReader, string.Format("Field 'dmereg.tpmval' value '{0}' is greater than the expected maximum value '999999999999' for this field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // servint is logged as an error, not a warning, when out
                                        // of range, and the message names the limit as the allowed
                                        // bound.
                                        case "servint":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMinimumValue))
                                            {
                                                // Check 'servint' for a value that is less than the minimum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // Traced: -10 is below -9 and gives an error; -9
                                                    // passes; 0 is skipped by the non-zero guard.
                                                    decimal dExpectedValue = -9;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, string.Format("Field 'dmereg.servint' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMaximumValue))
                                            {
                                                // Check 'servint' for a value that is more than the maximum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // Traced: 100 is over 99 and gives an error; 99
                                                    // passes.
                                                    decimal dExpectedValue = 99;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, string.Format("Field 'dmereg.servint' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // quantity also logs errors, with a range of -99 to 999.
                                        case "quantity":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMinimumValue))
                                            {
                                                // Check 'quantity' for a value that is less than the minimum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // Traced: -100 is below -99 and is an error; -99
                                                    // passes.
                                                    decimal dExpectedValue = -99;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsLess<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, string.Format("Field 'dmereg.quantity' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalMaximumValue))
                                            {
                                                // Check 'quantity' for a value that is more than the maximum allowed value
                                                if (oDataReader.IsDBNull(kvpField.Key) == false)
                                                {
                                                    // Get the actual and expected values
                                                    decimal dActualValue = oDataReader.GetDecimalSafe(kvpField.Key);
                                                    // Traced: 1000 is over 999 and is an error; 999
                                                    // passes.
                                                    decimal dExpectedValue = 999;

                                                    // Compare them
                                                    if (dActualValue != 0 && oDataReader.FieldValueIsGreater<decimal>(kvpField.Key, dExpectedValue))
                                                    {
                                                        // Log the error
                                                        HealthCheckerFeedback.LogTableError("dmereg", oDataReader, string.Format("Field 'dmereg.quantity' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", dActualValue), "id", "Id", bIsFirstError);

                                                        // Error count
                                                        bIsFirstError = false;
                                                    }
                                                }
                                            }
                                            // Last case. Any field name without a case would fall
                                            // out of the switch with nothing logged.
                                            break;
                                    }
                                }
                            }
                        }

                        // Close the data reader
                        oDataReader.Close();
                        // Setting the local to null after Close keeps it from being used again
                        // later in this method.
                        oDataReader = null;
                    }

                    // Log the end time
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmereg,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // Log the start time
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmereg,Summary,Duplicates");

                    // Branch depending on the process status
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false)
                    {
                        // Duplicates are only checked outside a pre-migration health check
                        if (!this.IsPreMigrationHealthCheck && asFieldNames.Contains("id"))
                        {
                            // Log the phase
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Get a data reader
                            SqlDataReader oSqlDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmereg] GROUP BY [id] HAVING count(*) > 1", "dmereg", "");
                            // A null reader skips the duplicate loop, but the end time is still
                            // logged after it.
                            if (oSqlDataReader != null)
                            {
                                // Declare variables
                                int iCount = 0;

                                // Loop throught the records
                                while (oSqlDataReader.Read())
                                {
                                    // Log the error
                                    HealthCheckerFeedback.LogTableError("dmereg", oSqlDataReader, "Duplicate values '" + oSqlDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iCount == 0);

                                    // Keep count
                                    iCount++;

                                    // Reset the counter after every so many records
                                    if (iCount == 100000) iCount = 0;
                                }

                                // Close the data reader
                                oSqlDataReader.Close();
                                // The reader is closed once all duplicate groups have been read.
                                oSqlDataReader = null;
                            }
                        }
                    }

                    // Log the end time
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmereg,Summary,Duplicates");

                }   // Check for duplicates

            }   // Table exists

            // Finished
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
