/*
 * Checks the rows of table nclndd and reports bad data through HealthCheckerFeedback.
 * ValidateTable_nclndd reads the table's field names and builds three lists of fields to examine,
 * adding each entry only when its column exists and, for two of the lists, when DoCheckRule
 * enables that rule type. It then streams every row through one data reader and checks that values
 * can be read, that dates are not too old, that key and timestamp fields are not blank, that
 * numbers stay within bounds and that status fields hold recognized codes. A second grouped query
 * reports repeated ids. Paired start/end and timing calls bracket each stage in the feedback log.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data.OleDb;
    using System.Linq;

    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region " V A L I D A T E   T A B L E   M E T H O D S "

        /// <summary>
        /// Runs every check for nclndd in a fixed order: phase start, optional row scan, optional
        /// duplicate scan, phase end. The method takes no arguments and returns nothing. Its only
        /// output is what it logs through HealthCheckerFeedback. The rule switches come from
        /// DoCheckRule, and the pre-migration flag comes from IsPreMigrationHealthCheck. Both are
        /// read during the scan, so the method sees whatever values they hold when it runs. A
        /// cancelled process stops the row scan between rows and skips the duplicate query.
        /// </summary>
        private void ValidateTable_nclndd()
        {
            // Opens the feedback phase for this table. It is paired with the LogPhaseEnd call at
            // the very end of the method, which runs whether or not the table exists, so the phase
            // is always closed.
            HealthCheckerFeedback.LogPhaseStart("Table nclndd", "nclndd", "NL Calendar Details");
            // When the table is absent, none of the checks below run and only the phase start and
            // end are logged.
            if (Database.DoesTableExist("nclndd"))
            {
                // The position of each name in this array is used later to compute reader
                // ordinals. The checks therefore rely on this order matching the column order that
                // "SELECT *" returns.
                string[] fieldNames = Database.GetAllFieldNames("nclndd", "");

                // Fields whose value is read on every row so that any conversion failure surfaces
                // as an exception. Every entry depends on the same rule, so disabling
                // CheckInvalidZeroValues leaves this list empty. A column missing from the table
                // is skipped without any message.
                var fieldsToCheckForInvalidValues = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidZeroValues) && fieldNames.Contains("id")) fieldsToCheckForInvalidValues.Add("id");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidZeroValues) && fieldNames.Contains("ncd_year")) fieldsToCheckForInvalidValues.Add("ncd_year");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidZeroValues) && fieldNames.Contains("ncd_period")) fieldsToCheckForInvalidValues.Add("ncd_period");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidZeroValues) && fieldNames.Contains("ncd_nlstat")) fieldsToCheckForInvalidValues.Add("ncd_nlstat");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidZeroValues) && fieldNames.Contains("ncd_slstat")) fieldsToCheckForInvalidValues.Add("ncd_slstat");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidZeroValues) && fieldNames.Contains("ncd_plstat")) fieldsToCheckForInvalidValues.Add("ncd_plstat");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidZeroValues) && fieldNames.Contains("ncd_ststat")) fieldsToCheckForInvalidValues.Add("ncd_ststat");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidZeroValues) && fieldNames.Contains("ncd_wgstat")) fieldsToCheckForInvalidValues.Add("ncd_wgstat");
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidZeroValues) && fieldNames.Contains("ncd_fastat")) fieldsToCheckForInvalidValues.Add("ncd_fastat");

                // Each entry pairs a reader ordinal with a field name. One is added to the array
                // index because the scan query puts the extra recno column at ordinal 0 and the
                // table's own columns start at ordinal 1.
                var fieldsToCheckForInvalidDates = new List<KeyValuePair<int, string>>();
                    // Example: if datecreated is at index 1 of fieldNames, it is stored with
                    // ordinal 2, which is its position in the "SELECT RecNo() as recno, *" result.
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldNames.Contains("datecreated")) fieldsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldNames.Contains("datemodified")) fieldsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldNames.Contains("ncd_stdate")) fieldsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_stdate") + 1, "ncd_stdate"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldNames.Contains("ncd_endate")) fieldsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_endate") + 1, "ncd_endate"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldNames.Contains("sq_crdate")) fieldsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDates) && fieldNames.Contains("sq_amdate")) fieldsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // This list is built without consulting any rule. The rule for each field (blank,
                // minimum, maximum or code validation) is checked later inside the per-field
                // switch, because one field can be subject to several rules.
                var fieldsToCheckForBlankValues = new List<KeyValuePair<int, string>>();
                // The id field can appear in both this list and the invalid-values list. If
                // reading it failed with an InvalidOperationException on a given row, its checks
                // here are skipped for that row.
                if (fieldNames.Contains("id")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fieldNames.Contains("datemodified")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fieldNames.Contains("state")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                    if (fieldNames.Contains("ncd_year")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_year") + 1, "ncd_year"));
                    if (fieldNames.Contains("ncd_period")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_period") + 1, "ncd_period"));
                    if (fieldNames.Contains("ncd_nlstat")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_nlstat") + 1, "ncd_nlstat"));
                    if (fieldNames.Contains("ncd_slstat")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_slstat") + 1, "ncd_slstat"));
                    if (fieldNames.Contains("ncd_plstat")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_plstat") + 1, "ncd_plstat"));
                    if (fieldNames.Contains("ncd_ststat")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_ststat") + 1, "ncd_ststat"));
                    if (fieldNames.Contains("ncd_wgstat")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_wgstat") + 1, "ncd_wgstat"));
                    if (fieldNames.Contains("ncd_fastat")) fieldsToCheckForBlankValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ncd_fastat") + 1, "ncd_fastat"));
                    

                // If we haven't got anything to check then jump out early;
                if ((fieldsToCheckForInvalidValues.Count > 0)
                  || (fieldsToCheckForInvalidDates.Count > 0)
                  || (fieldsToCheckForBlankValues.Count > 0))
                {
                    // The row scan runs only when at least one list has entries. The duplicate
                    // check further down does not depend on these lists and runs regardless.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key must match the string passed to LogEndTime after the scan so
                    // that start and end pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nclndd,Summary,Invalid values");
                    // RecNo() supplies the record number as column 0 ahead of all table columns,
                    // which is why every stored ordinal is shifted by one.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nclndd", "nclndd", "");
                    // When no reader is returned, no rows are examined, but the end time below is
                    // still logged.
                    if (reader != null)
                    {
                        // Counts field reads made in the invalid-values loop, not rows. It feeds
                        // only the progress messages.
                        int batchSize = 0;
                        // This flag starts true and is set false after the first problem that
                        // passes it to the feedback call. It is declared outside the row loop, so
                        // it stays false for every later row of the table. As a result, only the
                        // earliest reported problem receives true.
                        bool canPerformUpdate = true;
                        int batchNo = 0;
                        // Holds the text of the most recent read. Each read overwrites it.
                        string readerValue = string.Empty;

                        // Cancellation is tested before each row is fetched. A cancelled scan
                        // leaves the later rows unchecked but still closes the reader and logs the
                        // end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Reset for each row. It collects fields whose read failed so that the
                            // blank and range checks below skip them for this row only.
                            var fieldNamesInError = new List<string>();
                            foreach (string fieldNameToCheck in fieldsToCheckForInvalidValues)
                            {
                                try
                                {
                                    // Reading through the indexer and calling ToString forces the
                                    // provider to convert the stored value. This is what makes an
                                    // unreadable value raise an exception here.
                                    readerValue = reader[fieldNameToCheck].ToString();
                                }
                                catch (InvalidOperationException opEx)
                                {
                                    // The matched text is a prefix of the provider's exception
                                    // message, so this branch is chosen only when the message
                                    // begins with that exact wording. Any other
                                    // InvalidOperationException goes to the general message below.
                                    if (opEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // There is nothing further we can do with this
                                        HealthCheckerFeedback.LogTableError("nclndd", reader, "Cannot read value from 'nclndd." + fieldNameToCheck + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", canPerformUpdate);
                                    }
                                    else
                                    {
                                        // Includes the provider's own message so that the cause
                                        // appears in the log.
                                        HealthCheckerFeedback.LogTableError("nclndd", reader, "Cannot read value from 'nclndd." + fieldNameToCheck + "'. Reason: " + opEx.Message + ".", "id", "Unique ID", canPerformUpdate);
                                    }

                                    // Later checks would read the same column and fail again, so
                                    // the field is excluded from the blank and range checks for
                                    // this row.
                                    fieldNamesInError.Add(fieldNameToCheck); // no further checking for this
                                    // Clearing the flag here means any later problem in the table
                                    // is reported with false.
                                    canPerformUpdate = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged and clear the flag, but they do
                                    // not add the field to fieldNamesInError. The switch below
                                    // therefore still runs the checks for that field on this row.
                                    HealthCheckerFeedback.LogTableError("nclndd", reader, "Cannot read value from 'nclndd." + fieldNameToCheck + "'. Reason: " + ex.Message + ".", "id", "Unique ID", canPerformUpdate);
                                    canPerformUpdate = false;
                                }

                                // The counter grows once per listed field per row. Example: with
                                // nine fields listed, it reaches 100000 during row 11112, because
                                // 11111 rows give 99999 reads. Batch 1 is reported at that point
                                // and the counter restarts from 0.
                                batchSize++;
                                if (batchSize == 100000)
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    batchSize = 0;
                                }
                            }

                            // The CheckInvalidDates rule was applied when this list was built, so
                            // every entry here is checked without asking again.
                            foreach (KeyValuePair<int, string> fieldNameToCheck in fieldsToCheckForInvalidDates)
                            {
                                // Null dates are not examined.
                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                {
                                    // Example: 1752 is reported as an error, 1850 as a warning,
                                    // and 1899 or later is not reported.
                                    if (reader.GetDateTime(fieldNameToCheck.Key).Year < 1899)
                                    {
                                        var dt = reader.GetDateTime(fieldNameToCheck.Key);
                                        // Dates before 1753 cannot be stored and are logged as
                                        // errors. Dates from 1753 to 1898 are only suspect.
                                        if (dt.Year < 1753)
                                        {
                                            // Unlike the other checks, the date checks pass true
                                            // and leave canPerformUpdate unchanged.
                                            HealthCheckerFeedback.LogTableError("nclndd", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldNameToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            // Logged as a warning rather than an error because the
                                            // date is old but still valid.
                                            HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldNameToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // The value is compared as text, so only a state whose string form is
                            // exactly "2" sets this flag. When the table has no state column, the
                            // flag is false and the indexer is never called.
                            var processingStateRecord = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            // Each case in the switch tests its own rule types, so a field listed
                            // here may still be skipped entirely when its rules are disabled.
                            foreach (KeyValuePair<int, string> fieldNameToCheck in fieldsToCheckForBlankValues)
                            {
                                // Skips fields whose read raised an InvalidOperationException on
                                // this row.
                                if (!fieldNamesInError.Contains(fieldNameToCheck.Value))
                                {
                                    // Chooses the checks by field name. The stored Key gives the
                                    // reader ordinal.
                                    switch (fieldNameToCheck.Value)
                                    {
                                        // For id, a null value is always reported, and a zero
                                        // value is reported only outside a pre-migration check.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValues))
                                            {
                                                // Because && binds more tightly than ||, this reads
                                                // as null OR (zero AND not pre-migration). A null id
                                                // is reported even during a pre-migration check,
                                                // while a zero id is not.
                                                if (reader.IsDBNull(fieldNameToCheck.Key) || reader.GetDecimalSafe(fieldNameToCheck.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // When the row's state is "2", a blank field is
                                                    // logged as a warning. Otherwise it is logged as an
                                                    // error. The same choice appears in each blank check
                                                    // below.
                                                    if (processingStateRecord) HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Field 'nclndd.id' value is empty but should have a value", "id", "Unique ID", canPerformUpdate);
                                                    else HealthCheckerFeedback.LogTableError("nclndd", reader, "Field 'nclndd.id' value is empty but should have a value", "id", "Unique ID", canPerformUpdate);
                                                    // Cleared after the first blank-value report so that
                                                    // later reports in the table pass false.
                                                    canPerformUpdate = false;
                                                }
                                            }

                                            break;
                                        // Blank means either null or equal to VariantBlankDate.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValues))
                                            {
                                                // The comparison uses VariantBlankDate from the base
                                                // class, so any change to that value changes which
                                                // dates count as blank.
                                                if (reader.IsDBNull(fieldNameToCheck.Key) || reader.GetDateTime(fieldNameToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (processingStateRecord) HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Field 'nclndd.datecreated' value is empty but should have a value", "id", "Unique ID", canPerformUpdate);
                                                    else HealthCheckerFeedback.LogTableError("nclndd", reader, "Field 'nclndd.datecreated' value is empty but should have a value", "id", "Unique ID", canPerformUpdate);
                                                    canPerformUpdate = false;
                                                }
                                            }

                                            break;
                                        // Same blank test as datecreated, applied to the
                                        // modification timestamp.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValues))
                                            {
                                                // A null value short-circuits, so GetDateTime is
                                                // never called on a null here.
                                                if (reader.IsDBNull(fieldNameToCheck.Key) || reader.GetDateTime(fieldNameToCheck.Key) == VariantBlankDate)
                                                {
                                                    if (processingStateRecord) HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Field 'nclndd.datemodified' value is empty but should have a value", "id", "Unique ID", canPerformUpdate);
                                                    else HealthCheckerFeedback.LogTableError("nclndd", reader, "Field 'nclndd.datemodified' value is empty but should have a value", "id", "Unique ID", canPerformUpdate);
                                                    canPerformUpdate = false;
                                                }
                                            }

                                            break;
                                        // Blank means null or zero. For either value the "2" test
                                        // above is false, so a blank state always takes the error
                                        // branch.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankValues))
                                            {
                                                // The value is read as a 16-bit integer through
                                                // GetInt16Safe.
                                                if (reader.IsDBNull(fieldNameToCheck.Key) || reader.GetInt16Safe(fieldNameToCheck.Key) == 0)
                                                {
                                                    if (processingStateRecord) HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Field 'nclndd.state' value is empty but should have a value", "id", "Unique ID", canPerformUpdate);
                                                    else HealthCheckerFeedback.LogTableError("nclndd", reader, "Field 'nclndd.state' value is empty but should have a value", "id", "Unique ID", canPerformUpdate);
                                                    canPerformUpdate = false;
                                                }
                                            }

                                            break;
                                        // ncd_year is checked against the bounds -999 and 9999.
                                        // Zero is never reported, whatever the bounds.
                                        case "ncd_year":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    // The value is read as a decimal here for the zero
                                                    // test and the message. The bound comparison itself
                                                    // is done by FieldValueIsLess on the reader ordinal.
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal minimumAllowedValue = -999;
                                                    // Example: -1000 is below -999 and is reported. -999
                                                    // and 0 are not reported.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsLess(fieldNameToCheck.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_year' value '{readerDecimal}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            // The minimum and maximum checks are independent, so
                                            // either rule can be enabled alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal maximumAllowedValue = 9999;
                                                    // Example: 10000 exceeds 9999 and is reported. 9999
                                                    // is not.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsGreater(fieldNameToCheck.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_year' value '{readerDecimal}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // ncd_period is checked against the bounds -9 and 99,
                                        // again ignoring zero.
                                        case "ncd_period":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal minimumAllowedValue = -9;
                                                    // Example: -10 is reported as below the minimum,
                                                    // while -9 passes.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsLess(fieldNameToCheck.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_period' value '{readerDecimal}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal maximumAllowedValue = 99;
                                                    // Example: 100 is reported as above the maximum,
                                                    // while 99 passes.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsGreater(fieldNameToCheck.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_period' value '{readerDecimal}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // The status fields from here on each get the same three
                                        // checks: a code check against 0, 1 and 2 (logged as a
                                        // warning), a minimum of 0 and a maximum of 9.
                                        case "ncd_nlstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    // read value to compare
                                                    decimal readerValueToCompare = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    // Example: 3 is outside the recognized codes and
                                                    // gets a warning. 0, 1 and 2 pass. Zero is a valid
                                                    // code here, unlike the range checks, which simply
                                                    // skip it.
                                                    if ((readerValueToCompare != 0)
                                                      && (readerValueToCompare != 1)
                                                      && (readerValueToCompare != 2))
                                                    {
                                                        // ToKeyDisplayText formats the decimal for the
                                                        // message.
                                                        HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Unrecognized code '" + readerValueToCompare.ToKeyDisplayText() + "' in field 'nclndd." + fieldNameToCheck.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", canPerformUpdate);
                                                        // Even though this is only a warning, it still
                                                        // clears canPerformUpdate for the rest of the table.
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            // Example: -1 gets both the code warning and a minimum
                                            // error. 5 gets only the code warning, because it lies
                                            // within 0 to 9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal minimumAllowedValue = 0;
                                                    if ((readerDecimal != 0) && reader.FieldValueIsLess(fieldNameToCheck.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_nlstat' value '{readerDecimal}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal maximumAllowedValue = 9;
                                                    // Example: 12 produces the code warning and a
                                                    // maximum error on the same row.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsGreater(fieldNameToCheck.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_nlstat' value '{readerDecimal}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Same three checks and the same codes and bounds as
                                        // ncd_nlstat.
                                        case "ncd_slstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    // read value to compare
                                                    decimal readerValueToCompare = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    // Recognized codes are 0, 1 and 2. Any other
                                                    // non-null value is warned about.
                                                    if ((readerValueToCompare != 0)
                                                      && (readerValueToCompare != 1)
                                                      && (readerValueToCompare != 2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Unrecognized code '" + readerValueToCompare.ToKeyDisplayText() + "' in field 'nclndd." + fieldNameToCheck.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal minimumAllowedValue = 0;
                                                    // A value below 0 is logged as an error in addition
                                                    // to any code warning.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsLess(fieldNameToCheck.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_slstat' value '{readerDecimal}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal maximumAllowedValue = 9;
                                                    // A value above 9 is logged as an error in addition
                                                    // to any code warning.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsGreater(fieldNameToCheck.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_slstat' value '{readerDecimal}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Same three checks and the same codes and bounds as
                                        // ncd_nlstat.
                                        case "ncd_plstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    // read value to compare
                                                    decimal readerValueToCompare = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    // Recognized codes are 0, 1 and 2. Any other
                                                    // non-null value is warned about.
                                                    if ((readerValueToCompare != 0)
                                                      && (readerValueToCompare != 1)
                                                      && (readerValueToCompare != 2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Unrecognized code '" + readerValueToCompare.ToKeyDisplayText() + "' in field 'nclndd." + fieldNameToCheck.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal minimumAllowedValue = 0;
                                                    // Negative values fail both the code check and this
                                                    // minimum check.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsLess(fieldNameToCheck.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_plstat' value '{readerDecimal}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal maximumAllowedValue = 9;
                                                    // Values from 3 to 9 pass this check but still
                                                    // receive the code warning.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsGreater(fieldNameToCheck.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_plstat' value '{readerDecimal}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Same three checks and the same codes and bounds as
                                        // ncd_nlstat.
                                        case "ncd_ststat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    // read value to compare
                                                    decimal readerValueToCompare = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    // Recognized codes are 0, 1 and 2. Any other
                                                    // non-null value is warned about.
                                                    if ((readerValueToCompare != 0)
                                                      && (readerValueToCompare != 1)
                                                      && (readerValueToCompare != 2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Unrecognized code '" + readerValueToCompare.ToKeyDisplayText() + "' in field 'nclndd." + fieldNameToCheck.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal minimumAllowedValue = 0;
                                                    // Negative values fail both the code check and this
                                                    // minimum check.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsLess(fieldNameToCheck.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_ststat' value '{readerDecimal}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal maximumAllowedValue = 9;
                                                    // Values above 9 fail both the code check and this
                                                    // maximum check.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsGreater(fieldNameToCheck.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_ststat' value '{readerDecimal}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Same three checks and the same codes and bounds as
                                        // ncd_nlstat.
                                        case "ncd_wgstat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    // read value to compare
                                                    decimal readerValueToCompare = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    // Recognized codes are 0, 1 and 2. Any other
                                                    // non-null value is warned about.
                                                    if ((readerValueToCompare != 0)
                                                      && (readerValueToCompare != 1)
                                                      && (readerValueToCompare != 2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Unrecognized code '" + readerValueToCompare.ToKeyDisplayText() + "' in field 'nclndd." + fieldNameToCheck.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal minimumAllowedValue = 0;
                                                    // Negative values fail both the code check and this
                                                    // minimum check.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsLess(fieldNameToCheck.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_wgstat' value '{readerDecimal}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal maximumAllowedValue = 9;
                                                    // Values above 9 fail both the code check and this
                                                    // maximum check.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsGreater(fieldNameToCheck.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_wgstat' value '{readerDecimal}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // Same three checks and the same codes and bounds as
                                        // ncd_nlstat. This is the last field handled by the
                                        // switch, and any other name falls through with no check.
                                        case "ncd_fastat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CodeValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    // read value to compare
                                                    decimal readerValueToCompare = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    // Recognized codes are 0, 1 and 2. Any other
                                                    // non-null value is warned about.
                                                    if ((readerValueToCompare != 0)
                                                      && (readerValueToCompare != 1)
                                                      && (readerValueToCompare != 2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("nclndd", reader, "Unrecognized code '" + readerValueToCompare.ToKeyDisplayText() + "' in field 'nclndd." + fieldNameToCheck.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal minimumAllowedValue = 0;
                                                    // Negative values fail both the code check and this
                                                    // minimum check.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsLess(fieldNameToCheck.Key, minimumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_fastat' value '{readerDecimal}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValidation))
                                            {
                                                if (!reader.IsDBNull(fieldNameToCheck.Key))
                                                {
                                                    decimal readerDecimal = reader.GetDecimalSafe(fieldNameToCheck.Key);
                                                    decimal maximumAllowedValue = 9;
                                                    // Values above 9 fail both the code check and this
                                                    // maximum check.
                                                    if ((readerDecimal != 0) && reader.FieldValueIsGreater(fieldNameToCheck.Key, maximumAllowedValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("nclndd", reader, $"Field 'nclndd.ncd_fastat' value '{readerDecimal}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Unique ID", canPerformUpdate);
                                                        canPerformUpdate = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // The scan reader is closed before the duplicate query opens its own
                        // reader on the same table.
                        reader.Close();
                        reader = null;
                    }

                    // Logged whether or not a reader was returned, so the timing entry started
                    // before the scan is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nclndd,Summary,Invalid values");
                }

                // This check runs independently of the row scan, even when the scan was skipped
                // because all three lists were empty.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nclndd,Summary,Duplicates");
                    // The duplicate check is skipped when the process was cancelled during the
                    // scan, during a pre-migration check, or when the table has no id column. The
                    // start and end times are logged in all of these cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck  && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id with HAVING count(*) > 1 returns one row for each id
                        // value that occurs more than once. Each such row carries the value and
                        // its count.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM nclndd GROUP BY id HAVING count(*) > 1", "nclndd", "");
                        if (reader != null)
                        {
                            int batchSize = 0;
                            // Cancellation is not tested inside this loop, so every duplicate
                            // group returned is reported.
                            while (reader.Read())
                            {
                                // The last argument is true for the first duplicate row and then
                                // for every 100000th row after it. Example: rows 1, 100001 and
                                // 200001 pass true, and all others pass false.
                                HealthCheckerFeedback.LogTableError("nclndd", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchSize == 0);
                                batchSize++;
                                // Restarting the counter at 100000 is what makes the true value
                                // recur once per 100000 rows.
                                if (batchSize == 100000) batchSize = 0;
                            }

                            // The reader is closed once all duplicate groups have been reported.
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Logged whether or not the query ran, matching the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.nclndd,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start of the method. This runs even when the table
            // does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
