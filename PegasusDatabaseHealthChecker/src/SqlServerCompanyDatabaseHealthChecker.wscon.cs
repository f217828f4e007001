using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks the wscon table: unreadable numeric values, very old dates, required fields left
        /// empty, amounts outside the expected range, and duplicate ids. Each check runs only when
        /// its rule type is enabled. Results go to HealthCheckerFeedback, and the run stops between
        /// rows once the user cancels.
        /// </summary>
        private void ValidateTable_wscon()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wscon", "wscon", "SCON Transactions");

            // If the table is missing, every check is skipped, but the phase is still closed by
            // LogPhaseEnd at the end.
            if (Database.DoesTableExist("wscon"))
            {
                // The positions in this array are used as reader ordinals below. That relies on
                // GetAllFieldNames returning columns in the same order as SELECT * does. If the
                // two orders differ, the date and empty-value checks read the wrong column.
                string[] fieldNames = Database.GetAllFieldNames("wscon", string.Empty);
                // These fields are read by name on every row, only to see whether the provider can
                // turn the stored value into a .NET value at all. No value is compared here.
                List<string> numericFieldsToCheck = new List<string>();
                // NOTE: The provider could not determine the Decimal value
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("id"))
                        numericFieldsToCheck.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_tnier"))
                        numericFieldsToCheck.Add("wc_tnier");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_tniee"))
                        numericFieldsToCheck.Add("wc_tniee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_tnico"))
                        numericFieldsToCheck.Add("wc_tnico");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_tniern"))
                        numericFieldsToCheck.Add("wc_tniern");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_tnicoe"))
                        numericFieldsToCheck.Add("wc_tnicoe");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_cnier"))
                        numericFieldsToCheck.Add("wc_cnier");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_cniee"))
                        numericFieldsToCheck.Add("wc_cniee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_cnico"))
                        numericFieldsToCheck.Add("wc_cnico");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_cniern"))
                        numericFieldsToCheck.Add("wc_cniern");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_cnioe"))
                        numericFieldsToCheck.Add("wc_cnioe");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_tlee"))
                        numericFieldsToCheck.Add("wc_tlee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_teee"))
                        numericFieldsToCheck.Add("wc_teee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_tuee"))
                        numericFieldsToCheck.Add("wc_tuee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_clee"))
                        numericFieldsToCheck.Add("wc_clee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_ceee"))
                        numericFieldsToCheck.Add("wc_ceee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_cuee"))
                        numericFieldsToCheck.Add("wc_cuee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_tleee"))
                        numericFieldsToCheck.Add("wc_tleee");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValue))
                    if (fieldNames.Contains("wc_cleee"))
                        numericFieldsToCheck.Add("wc_cleee");

                // Each entry pairs a column ordinal with its name. The ordinal is used for fast
                // typed reads, and the name is used in messages.
                List<KeyValuePair<int, string>> datesToCheck = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate))
                    if (fieldNames.Contains("datecreated"))
                        datesToCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate))
                    if (fieldNames.Contains("datemodified"))
                        datesToCheck.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datemodified"), "datemodified"));

                // This list is built whatever rules are enabled, because each case in the switch
                // below checks its own rule before doing any work. The order of this list is the
                // order in which messages appear for a row.
                List<KeyValuePair<int, string>> fieldsToCheckForValues = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "state"), "state"));
                if (fieldNames.Contains("wc_tnier"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_tnier"), "wc_tnier"));
                if (fieldNames.Contains("wc_tniee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_tniee"), "wc_tniee"));
                if (fieldNames.Contains("wc_tnico"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_tnico"), "wc_tnico"));
                if (fieldNames.Contains("wc_tniern"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_tniern"), "wc_tniern"));
                if (fieldNames.Contains("wc_tnicoe"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_tnicoe"), "wc_tnicoe"));
                if (fieldNames.Contains("wc_cnier"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_cnier"), "wc_cnier"));
                if (fieldNames.Contains("wc_cniee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_cniee"), "wc_cniee"));
                if (fieldNames.Contains("wc_cnico"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_cnico"), "wc_cnico"));
                if (fieldNames.Contains("wc_cniern"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_cniern"), "wc_cniern"));
                if (fieldNames.Contains("wc_cnioe"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_cnioe"), "wc_cnioe"));
                if (fieldNames.Contains("wc_tlee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_tlee"), "wc_tlee"));
                if (fieldNames.Contains("wc_teee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_teee"), "wc_teee"));
                if (fieldNames.Contains("wc_tuee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_tuee"), "wc_tuee"));
                if (fieldNames.Contains("wc_clee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_clee"), "wc_clee"));
                if (fieldNames.Contains("wc_ceee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_ceee"), "wc_ceee"));
                if (fieldNames.Contains("wc_cuee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_cuee"), "wc_cuee"));
                if (fieldNames.Contains("wc_tleee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_tleee"), "wc_tleee"));
                if (fieldNames.Contains("wc_cleee"))
                    fieldsToCheckForValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "wc_cleee"), "wc_cleee"));

                // The table is scanned only if at least one field qualified.
                // fieldsToCheckForValues is filled even when every rule is off, so in practice
                // this holds whenever any of those columns exist.
                if ((numericFieldsToCheck.Count > 0) || (datesToCheck.Count > 0) || (fieldsToCheckForValues.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wscon,Summary,Invalid values");

                    // A null reader means the query could not be run. In that case the scan is
                    // skipped, but the end time is still logged.
                    System.Data.SqlClient.SqlDataReader pReader = (Database.GetDataReader("SELECT * FROM [wscon]", "wscon", string.Empty));
                    if (pReader != null)
                    {
                        int counter = 0;
                        // Passed to the logger as its last argument, to mark the first message it
                        // receives. It is set to true only here, before the loop.
                        bool firstErrorOnRow = true;
                        // Batch number shown in the progress message. It goes up by one each time
                        // counter reaches 100000.
                        int counter2 = 0;
                        string lReadValue = string.Empty;
                        // Cancellation is checked before each row is read. A cancelled run ends
                        // after the current row, and the reader is still closed below.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (pReader.Read()))
                        {
                            // Fields whose values could not be converted are collected here, so
                            // that the value checks for this row skip them instead of failing
                            // again on the same value.
                            List<string> fieldsNotToCheck = new List<string>();
                            foreach (string fieldName in numericFieldsToCheck)
                            {
                                try
                                {
                                    // Reading through the indexer and ToString forces the provider
                                    // to convert the value. For a decimal too large for
                                    // System.Decimal this is where the failure surfaces.
                                    lReadValue = pReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This match is on the start of the provider's exception text,
                                    // so it depends on the message being in that exact wording.
                                    // Any other InvalidOperationException falls through to the
                                    // generic message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wscon", pReader, $"Cannot read value from 'wscon.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstErrorOnRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("wscon", pReader, $"Cannot read value from 'wscon.{fieldName}'. Reason: {ex.Message}.", "id", "Id", firstErrorOnRow);
                                    // Only this exception type excludes the field from the later
                                    // checks. After a failure caught by the general handler below,
                                    // the field is still checked in the switch.
                                    fieldsNotToCheck.Add(fieldName);
                                    firstErrorOnRow = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wscon", pReader, $"Cannot read value from 'wscon.{fieldName}'. Reason: {ex.Message}.", "id", "Id", firstErrorOnRow);
                                    firstErrorOnRow = false;
                                }
                                // This counter goes up once per numeric field read, not once per
                                // row. With 16 numeric fields, for example, the batch message
                                // appears about every 6250 rows.
                                counter++;
                                if (counter == 100000)
                                {
                                    counter2++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {counter2}");
                                    counter = 0;
                                }
                            }

                            // Dates
                            foreach (KeyValuePair<int, string> date in datesToCheck)
                            {
                                // Null dates are left alone here. Whether a date is missing is
                                // handled by the empty-value check below.
                                if (!pReader.IsDBNull(date.Key))
                                {
                                    // Only dates before the year 1899 are examined further. From
                                    // 1899 onward nothing is reported.
                                    if (pReader.GetDateTime(date.Key).Year < 1899)
                                    {
                                        DateTime dt = pReader.GetDateTime(date.Key);
                                        // SQL Server's datetime type cannot hold dates before 1
                                        // January 1753, so a year below that is logged as an
                                        // error. Years 1753 to 1898 are logged only as a warning.
                                        // For example, 1700 gives an error and 1850 gives a
                                        // warning.
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wscon", pReader, $"Invalid date '{dt.ToString("dd/MM/yyyy")}' in field '{date.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Suspect date '{dt.ToString("dd/MM/yyyy")}' in field '{date.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Rows with state "2" report empty required fields as warnings instead
                            // of errors. The comparison is on the string form of the value, so a
                            // numeric 2 matches. If there is no state column, isPosted is false
                            // and every empty field is reported as an error.
                            bool isPosted = fieldNames.Contains("state") && (pReader["state"].ToString() == "2");
                            // Fields that are not null or empty
                            foreach (KeyValuePair<int, string> field in fieldsToCheckForValues)
                            {
                                // This skips fields whose numeric read failed on this row, so an
                                // unreadable value produces one error instead of a second
                                // exception or message.
                                if (!fieldsNotToCheck.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotNullField))
                                            {
                                                // A zero id counts as empty, except in a
                                                // pre-migration check, where only a null id is
                                                // reported.
                                                if (pReader.IsDBNull(field.Key) || (pReader.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.id' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    else 
                                                        HealthCheckerFeedback.LogTableError("wscon", pReader, $"Field 'wscon.id' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    firstErrorOnRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotNullField))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as a null date.
                                                if (pReader.IsDBNull(field.Key) || (pReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, "Field 'wscon.datecreated' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wscon", pReader, "Field 'wscon.datecreated' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    firstErrorOnRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotNullField))
                                            {
                                                if (pReader.IsDBNull(field.Key) || (pReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, "Field 'wscon.datemodified' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wscon", pReader, "Field 'wscon.datemodified' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    firstErrorOnRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotNullField))
                                            {
                                                // A state of zero counts as empty, the same as a
                                                // null state.
                                                if (pReader.IsDBNull(field.Key) || (pReader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, "Field 'wscon.state' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("wscon", pReader, "Field 'wscon.state' value is empty but should have a value", "id", "Id", firstErrorOnRow);
                                                    firstErrorOnRow = false;
                                                }
                                            }
                                            break;
                                        case "wc_tnier":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    // Zero is never range-checked, so 0 passes both
                                                    // bounds even though it is inside them anyway. The
                                                    // comparison itself goes through FieldValueIsLess on
                                                    // the reader, not through dValue. dValue is used
                                                    // only for the message.
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    // The lower bound is -999999999. For example,
                                                    // -1000000000 gets a warning and -999999999 does
                                                    // not.
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        // Range problems are always logged as warnings,
                                                        // whatever the row's state.
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tnier' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    // The upper bound is 9999999999, which has one more
                                                    // digit than the lower bound. For example,
                                                    // 10000000000 gets a warning and 9999999999 does
                                                    // not. Every amount field below uses the same two
                                                    // bounds, so a change to one pair will not affect
                                                    // the others.
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tnier' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wc_tniee":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tniee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tniee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "wc_tnico":
                                            #region wc_tnico
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tnico' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tnico' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_tniern":
                                            #region wc_tniern
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tniern' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tniern' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_tnicoe":
                                            #region wc_tnicoe
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tnicoe' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tnicoe' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_cnier":
                                            #region wc_cnier
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cnier' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cnier' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_cniee":
                                            #region wc_cniee
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cniee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cniee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_cnico":
                                            #region wc_cnico
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cnico' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cnico' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_cniern":
                                            #region wc_cniern
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cniern' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cniern' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_cnioe":
                                            #region wc_cnioe
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cnioe' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cnioe' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_tlee":
                                            #region wc_tlee
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tlee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tlee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_teee":
                                            #region wc_teee
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_teee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_teee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_tuee":
                                            #region wc_tuee
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tuee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tuee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_clee":
                                            #region wc_clee
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_clee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_clee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_ceee":
                                            #region wc_ceee
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_ceee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_ceee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_cuee":
                                            #region wc_cuee
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cuee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cuee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_tleee":
                                            #region wc_tleee
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tleee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_tleee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "wc_cleee":
                                            #region wc_cleee
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsLessThanMinimum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal min = -999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsLess(field.Key, min)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cleee' value '{dValue}' is less than the expected minimum value '{min}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueIsGreaterThanMaximum))
                                            {
                                                if (!pReader.IsDBNull(field.Key))
                                                {
                                                    decimal dValue = pReader.GetDecimalSafe(field.Key);
                                                    decimal max = 9999999999;
                                                    if ((dValue != 0.0M) && (pReader.FieldValueIsGreater(field.Key, max)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wscon", pReader, $"Field 'wscon.wc_cleee' value '{dValue}' is greater than the expected maximum value '{max}' for this field", "id", "Id", firstErrorOnRow);
                                                        firstErrorOnRow = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed even after a cancel, because the loop exits
                        // normally rather than by throwing an exception.
                        pReader.Close();
                        pReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wscon,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wscon,Summary,Duplicates");
                    // Duplicates are not checked in a pre-migration run or after a cancel, but the
                    // start and end times are still logged.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck))
                    {
                        if (fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The query returns one row per id value that appears more than once.
                            // Rows with a null id are grouped together, so two or more of them are
                            // also reported as a duplicate.
                            System.Data.SqlClient.SqlDataReader pReader = (Database.GetDataReader("SELECT [id], count(*) FROM [wscon] GROUP BY [id] HAVING count(*) > 1", "wscon", string.Empty));
                            if (pReader != null)
                            {
                                int count = 0;
                                while (pReader.Read())
                                {
                                    // Here count == 0 marks the first message. Because count wraps
                                    // at 100000, the flag is true again on every 100000th
                                    // duplicate.
                                    HealthCheckerFeedback.LogTableError("wscon", pReader, $"Duplicate values '{pReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                    count++;
                                    if (count == 100000)
                                        count = 0;
                                }
                                pReader.Close();
                                pReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wscon,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
